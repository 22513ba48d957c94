using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.db;

namespace sage._50
{
  /// <summary>
  /// Builds the list of widenable fields once, at construction, from the common config table plus
  /// each add-on's config table; a new instance is needed to see widths changed since.
  /// </summary>
  public class CambioAnchuraCampos
  {
    #region Propiedades

    DataTable _dtCamposConfig = new DataTable();
    DataTable _dtAddons = new DataTable();

    /// <summary>
    /// Este diccionario contiene las diferentes anchuras estáandar de determinados campos, con ello
    /// se puede saber si un campo es ampliado (externo al estándar) o no.
    /// Este diccionario debe actualizarse (si procede) en cada ejecución del programa del cliente ya que
    /// podría existir diferente estándares
    /// </summary>
    Dictionary<string, int> anchurasStandar = new Dictionary<string, int>()
    { {"actividad", 2}, {"almacen", 2}, {"articulo", 8}, {"categoria", 1}, {"cif", 15}, {"color", 2}, 
      {"cuentas", 8}, {"ean_edi", 17}, {"factura-compra", 20}, {"familia", 2}, {"forma-pago", 2}, 
      {"grupcolo", 2}, {"gruptall", 2}, {"lin_desc", 2}, {"lote", 15}, 
      {"marca", 2}, {"mesa", 2}, 
      {"multicam", 40}, 
      {"nivel1", 1}, {"nivel2", 2}, {"nivel3", 3}, {"nivel4", 4}, {"nombre-articulo", 50}, {"nombre-familia", 50}, 
      {"nombre-idiart", 50}, {"nombre-marca", 50}, {"nombre-subfamil", 50}, {"notas", 2}, {"obra", 5}, 
      {"ped_albven", 12}, {"referencia", 25}, {"registro", 10}, {"ruta", 2}, {"secundaria", 4}, {"serie", 15}, {"servicio", 10}, 
      {"subfamilia", 4}, {"talla", 4}, {"tecnico", 2}, {"vendedor", 2}
    };

    /// <summary>
    /// Clase con todas las propiedades de los campos ampliables incluidos los de los addons (si es que tiene)
    /// </summary>
    public BindingList<Campo> _ListaCamposAmpliables = new BindingList<Campo>();
    
    #endregion Propiedades


    #region Constructor

    /// <summary>
    /// Este constructor obtiene la lista de campos ampliables incluidos los que tenga el cliente
    /// en los Addons
    /// </summary>
    public CambioAnchuraCampos()
    {
      obtenerListaCampos();

    }//public CambioAnchuraCampos()

    #endregion Constructor

    #region Métodos Internos

    /// <summary>
    /// Order matters: add-ons must be loaded before their config rows are merged, and the merge
    /// must finish before the list is built from the merged, sorted table.
    /// </summary>
    private void obtenerListaCampos()
    {
      obtenerAddons();
      obtenerCamposConfigComunes();
      anadirCamposConfigAddons();
      construirListaCampos();
    }

    /// <summary>
    /// Método que obtiene una tabla con información de todos los addons
    /// </summary>
    private void obtenerAddons()
    {
      string cSql = string.Empty;

      // Rows with an empty name or connection name are skipped, since both are needed to reach an
      // add-on's config table.
      cSql = "SELECT NOMBRE, NOM_CONEX FROM " + DB.SQLDatabase("COMUNES", "MODULOS") + " WHERE NOMBRE!='' AND NOM_CONEX!=''";
      DB.SQLExec(cSql, ref _dtAddons);
    }//private void obtenerAddons()

    /// <summary>
    /// Método que obtiene todos los campos ampliables de las conexiones comunes de un cliente
    /// </summary>
    private void obtenerCamposConfigComunes()
    {
      string cSql = string.Empty;

      // Only main fields are taken, and views are left out: a DB called VISTAS, a DB ending in _V
      // or a file starting with V_.
      cSql = "SELECT CLAVE, DB, FICHERO, NOMBRE, MINLONG, MAXLONG, DEFECTO, IZQDER FROM " + DB.SQLDatabase("COMUNES", "CONFIG")
        + " WHERE PRINCIPAL=" + DB.SQLTrue()
        + " AND UPPER(DB)!='VISTAS' and right(ltrim(rtrim(DB)),2) != '_V' and left(ltrim(rtrim(FICHERO)), 2) != 'V_' ORDER BY CLAVE";

      DB.SQLExec(cSql, ref _dtCamposConfig);

      //En la tabla de config de comunes, la fila correspondiente a la clave de albaranes de proveedor
      //debe ser modificada porque en tablas de proveedores no aparece FACTURA-COMPRA. En su lugar debe aparecer FACTURA aunque
      //el nombre del campo para albaranes de proveedor se llame FACTURA-COMPRA
      DataRow[] drAux = _dtCamposConfig.Select("clave=" + DB.SQLString("FACTURA-COMPRA"));
      // Only the first FACTURA-COMPRA row is changed, so its padding becomes empty and on the left
      // whatever the common config holds.
      if (drAux.Count() > 0)
      {
        drAux[0]["defecto"] = "";
        drAux[0]["izqder"] = (int)RellenarIzqDer.Izquierda;
      }

    }//private void obtenerCamposConfigComunes()
    
    /// <summary>
    /// Método que añade al listado de campos definidos inicialmente (de comunes) los campos 
    /// correspondientes a los addons de un cliente y además calcula la anchura actual para
    /// cada uno de los campos de los addons
    /// </summary>
    private void anadirCamposConfigAddons()
    {
      string cSql = string.Empty;
      string cAux = string.Empty;
      string cClaveCampo = "";
      string cAddon = "";
      DataView dvAux;
      DataTable dtConfigAddon = new DataTable();

      foreach (DataRow drAddon in _dtAddons.Rows)
      {
        cClaveCampo = Convert.ToString(drAddon["nom_conex"]).Trim();
        cAddon = Convert.ToString(drAddon["nombre"]).Trim();

        //Comprobar que realmente el addon tiene declarada una conexión de tipo CONFIG
        if (DB._SQLExisteTablaBBDD(cClaveCampo, "CONFIG"))
        {
          // Older add-on config tables lack MAXLONG and the width and padding columns, so the else
          // branch supplies 0 widths, empty padding and left padding (1) so both queries give the
          // same columns.
          if (DB.SQLExisteCampo(cClaveCampo, "CONFIG", "MAXLONG"))
          {
            cSql = "SELECT CLAVE, DB, FICHERO, NOMBRE, MINLONG, MAXLONG, DEFECTO, IZQDER FROM " + DB.SQLDatabaseReal(cClaveCampo, "CONFIG")
                  + " WHERE PRINCIPAL=" + DB.SQLTrue()
                  + " and upper(DB)!='VISTAS' and right(ltrim(rtrim(DB)),2) != '_V' and left(ltrim(rtrim(FICHERO)), 2) != 'V_' ORDER BY CLAVE";
          }
          else
          {
            cSql = "SELECT CLAVE, DB, FICHERO, NOMBRE, 0 AS MINLONG, 0 AS MAXLONG, ''  AS DEFECTO, 1 AS IZQDER FROM " + DB.SQLDatabaseReal(cClaveCampo, "CONFIG")
                  + " WHERE PRINCIPAL=" + DB.SQLTrue()
                  + " and upper(DB)!='VISTAS' and right(ltrim(rtrim(DB)),2) != '_V' and left(ltrim(rtrim(FICHERO)), 2) != 'V_' ORDER BY CLAVE";
          }
          // The same table is passed for every add-on; each call is relied on to return only that
          // add-on's rows.
          DB.SQLExec(cSql, ref dtConfigAddon);
          foreach (DataRow drAux in dtConfigAddon.Rows)
          {
            cAux = Convert.ToString(drAux["CLAVE"]).Trim();

            //Importar a la tabla principal todos los campos mientras que la clave no esté repetida
            if (_dtCamposConfig.Select("clave=" + DB.SQLString(cAux)).Count() == 0)
            {
              _dtCamposConfig.ImportRow(drAux);
            }
          }
        }
      }//foreach (DataRow drAddon ....

      //Construir la tabla definitiva ordenando por el campo clave
      dvAux = _dtCamposConfig.DefaultView;
      // Imported rows are appended at the end, so the table is sorted again by key to keep the
      // shown list in key order.
      dvAux.Sort = "clave";
      _dtCamposConfig = dvAux.ToTable();
    }//private void anadirCamposConfigAddons()
    
    /// <summary>
    /// Método que construye el listado de campos ampliables definitivos utilizados en la ampliación de
    /// anchura de campos.
    /// Para cada campo se deben calcular diversas propiedades como la anchura actual de los campos, la anchura
    /// estándar y el resto de propiedades específicas de relleno de caracteres.
    /// </summary>
    private void construirListaCampos()
    {
      int nAuxInt = 0;
      string cAuxDB = string.Empty;
      string cAuxFich = string.Empty;
      string cAuxNombre = string.Empty;
      Campo oCampo;

      // Clearing first lets the list be rebuilt without duplicates.
      _ListaCamposAmpliables.Clear();
      foreach (DataRow drAux in _dtCamposConfig.Rows)
      {
        cAuxDB = Convert.ToString(drAux["DB"]).Trim();
        cAuxFich = Convert.ToString(drAux["FICHERO"]).Trim();
        cAuxNombre = Convert.ToString(drAux["NOMBRE"]).Trim();

        oCampo = new Campo();
        oCampo._Sel = false;
        oCampo._Nombre = Convert.ToString(drAux["CLAVE"]).Trim();
        oCampo._AnchoMinimo = Convert.ToInt32(drAux["MINLONG"]);
        oCampo._AnchoMaximo = Convert.ToInt32(drAux["MAXLONG"]);
        oCampo._RellenoValor = Convert.ToString(drAux["DEFECTO"]);
        oCampo._RellenoIzqDer = Convert.ToInt32(drAux["IZQDER"]);
        oCampo._RellenoPosicion = 0;

        //Definir la anchura estándar de los campos a partir de un diccionario con la anchura estándar
        //de los campos en comunes sage 50.
        if (anchurasStandar.TryGetValue(oCampo._Nombre.Trim().ToLower(), out nAuxInt))
        {
          oCampo._AnchoEstandar = nAuxInt;
        }

        //La anchura actual de cada campo debe calcularse de forma dinámica (ya que alguno se cambiará)
        oCampo._AnchoActual = DB.SQLAnchuraCampo(cAuxDB, cAuxFich, cAuxNombre);
        // The new width starts equal to the current one, so an untouched field fails the
        // "identical" check in _CambiarAnchura and nothing changes.
        oCampo._AnchoNuevo = oCampo._AnchoActual;

        // The previous-edit copies keep the loaded padding settings so edits can be compared with,
        // or reset to, them.
        oCampo._RellenoValorPrevioEdicion = oCampo._RellenoValor;
        oCampo._RellenoPosicionPrevioEdicion = oCampo._RellenoPosicion;
        oCampo._RellenoIzqDerPrevioEdicion = oCampo._RellenoIzqDer;
        _ListaCamposAmpliables.Add(oCampo);
      }//foreach (DataRow drAux in _dtCamposConfig.Rows)
    }//private void construirListaCampos()

    #endregion Métodos Internos


    #region Clase Campo
    /// <summary>
    /// Definición de la clase Campo
    /// </summary>
    public class Campo
    {

      #region Propiedades

      /// <summary>
      /// Clave del campo incluyendo las demás pistas: FICHERO | DB | CONEXIÓN
      /// </summary>
      public string _Nombre { get; set; } = "";

      /// <summary>
      /// Anchura estandar tanto para comunes como para addons, en mmuchos addons no existe estandar por lo que puede quedar a 0
      /// </summary>
      public int _AnchoEstandar { get; set; }

      /// <summary>
      /// Anchura obtenida de obtenerla directamente de la base de datos
      /// </summary>
      public int _AnchoActual { get; set; }

      /// <summary>
      /// Anchura que el usuario pueda especificar, limitada entre el máximo y el mínimo
      /// </summary>
      public int _AnchoNuevo { get; set; }

      /// <summary>
      /// Longitud máxima en caracteres que se podrá rellenar (obtenida del fichero de config)
      /// </summary>
      public int _AnchoMaximo { get; set; }

      /// <summary>
      /// Longitud mínima que se debe rellenar (obtenida del fichero de config)
      /// </summary>
      public int _AnchoMinimo { get; set; }

      /// <summary>
      /// Entero que refleja si el valor de relleno si se estuviera ampliando debe ir por izq o der del nuevo valor de longitud
      /// </summary>
      public int _RellenoPosicion { get; set; }

      /// <summary>
      /// Especifica si el campo en cuestión debe ser recalculado o no a la hora de ampliarlo ya que puede que el mismo campo
      /// se calcule en base a otro campo que sí se está ampliando
      /// </summary>
      public bool _Sel { get; set; }

      /// <summary>
      /// Valor que debe rellenarse
      /// </summary>
      public string _RellenoValor { get; set; } = "";

      /// <summary>
      /// Mensaje de error que podría obtenerse si algo falla al ampliar la anchura del campo
      /// </summary>
      public string _MensajeError { get; set; } = "";

      /// <summary>
      /// Entero que refleja si el valor de relleno si se estuviera ampliando debe ir por izq o der del nuevo valor de longitud
      /// </summary>
      public int _RellenoPosicionPrevioEdicion { get; set; }

      /// <summary>
      /// Si el entero que viene por parámetro indica la posición
      /// del texto, las variables locales de _cambiarlongitudcampos, debe cambiar
      /// en caso contrario setean siempre como si es por la derecha
      /// </summary>
      public int _RellenoIzqDer { get; set; }

      /// <summary>
      /// Si el entero que viene por parámetro indica la posición
      /// del texto, las variables locales de _cambiarlongitudcampos, debe cambiar
      /// en caso contrario setean siempre como si es por la derecha
      /// </summary>
      public int _RellenoIzqDerPrevioEdicion { get; set; }

      /// <summary>
      /// Valor que se añadirá al campo a la hora de rellenarlo
      /// </summary>
      public string _RellenoValorPrevioEdicion { get; set; } = "";
      #endregion Propiedades


      #region Constructor

      /// <summary>
      /// Constructor de la clase Campo
      /// </summary>
      public Campo() { }

      #endregion Constructor

      #region Métodos Públicos

      /// <summary>
      /// Método que cambia la anchura de un campo cualquiera
      /// </summary>
      public bool _CambiarAnchura()
      {
        // Returns true only when the width changed; on success a non-empty DB.Error_Message is
        // still kept as _MensajeError, so a true result can carry a message.
        bool lAux = true;
        int nAuxAnchuraAntes = 0;
        int nAuxAnchuraDespues = 0;

        _MensajeError = "";
        nAuxAnchuraAntes = _AnchoActual;
        nAuxAnchuraDespues = _AnchoNuevo;

        //Comprobar anchura nueva distinta de 0
        if (nAuxAnchuraDespues != 0)
        {
          //comprobar anchura nueva <> de anchura actual
          if (nAuxAnchuraDespues != nAuxAnchuraAntes)
          {
            // Cleared before the call so a message left by an earlier field is not reported for
            // this one.
            DB.Error_Message = "";
            lAux = DB._CambiarLongitudCampo(_Nombre.Trim(), _AnchoNuevo, _RellenoValor, _RellenoPosicion, _RellenoIzqDer, true);
            if (lAux)
            {
              if (!string.IsNullOrWhiteSpace(DB.Error_Message))
              {
                _MensajeError = DB.Error_Message;
              }
            }
            else
            {
              _MensajeError = DB.Error_Message;
            }
          }
          else
          {
            _MensajeError = "La longitud nueva especificada para el campo a ampliar (" + _Nombre.Trim() + ") y la actual son idénticas.";
            lAux = false;
          }
        }
        else
        {
          _MensajeError = "La longitud nueva especificada para el campo a ampliar (" + _Nombre.Trim() + ") es 0";
          lAux = false;
        }

        return lAux;
      }
      #endregion Métodos Públicos
    }

    #endregion Clase Campo

    /// <summary>
    /// Values match IZQDER in the config table: 1 pads on the left, 2 on the right.
    /// </summary>
    public enum RellenarIzqDer
    {
      Izquierda = 1,
      Derecha = 2
    }
  }
}
