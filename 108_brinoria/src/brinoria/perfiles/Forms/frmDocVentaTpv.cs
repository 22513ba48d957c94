/*
 * Sets up a point-of-sale sales document form and positions it on a record. Every constructor ends
 * in FrmDocVentaTpv_Constructor, which builds the controls and document, then loads the profile.
 * Only if that load succeeds does it go on to the TPV flag, grid column stops, events and keys,
 * and finally navigation. _ConfigurarPropiedadesNavegacion wires the document's navigator to
 * C_ALBVEN, optionally joined to the TPV table, filtered by _Navegacion_Condicion. That filter
 * depends on _bTPV and the current document type, so both must be set before navigation is
 * configured.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;
using brinoria;
using brinoria.db;
using brinoria.docsven.UserControls;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using brinoria.tpv.Forms;



namespace brinoria.perfiles.Forms
{
   public partial class frmDocVentaTpv : frmGestionPerfil, IFormReadOnlyFactura
   {

      /// <summary>
      /// The document's navigator, assigned only in _ConfigurarPropiedadesNavegacion; it stays null
      /// if the profile load fails.
      /// </summary>
      ewBonotera _oBotonera;
      /// <summary>
      /// Read once from wl_descuentpv when the form is created; the constructor later forces it
      /// true for S50 profiles.
      /// </summary>
      private bool _DtesVisibles = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_descuentpv"));
      /// <summary>
      /// Stays false unless the profile is not S50 and the module cache has an installed "tpv"
      /// entry; it controls both the TPV join and the TPV-only filters.
      /// </summary>
      private bool _bTPV = false;
      private bool _lSeries = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_series"));
      /// <summary>
      /// Result of frm_Perfil_Load; when false, the grid, events, keys and navigation are left
      /// unconfigured.
      /// </summary>
      private bool _lOk;
      private bool _lReadOnlyAlbaranFacturado;
      private System.ComponentModel.IContainer components;
      private bool disposed;
      public bool _ReadOnlyAlbaranFacturado
      {
         get { return _lReadOnlyAlbaranFacturado; }
         set { _lReadOnlyAlbaranFacturado = value; }
      }
      public frmDocVentaTpv()
      {
         FrmDocVentaTpv_Constructor();
      }

      public frmDocVentaTpv(bool tlPerfilTpv)
         : this(tlPerfilTpv, false)
      {
      }

      /// <summary>
      /// Flags are set before the shared constructor so they are already in place when the profile
      /// loads.
      /// </summary>
      public frmDocVentaTpv(bool tlPerfilTpv, bool tlNavegar)
      {
         _lProfileDesigned = true;
         _lNavegar = tlNavegar;
         FrmDocVentaTpv_Constructor();
      }

      /// <summary>
      /// tnCodigo is passed on to frm_Perfil_Load.
      /// </summary>
      public frmDocVentaTpv(int tnCodigo)
      {
         FrmDocVentaTpv_Constructor(tnCodigo);
      }

      public frmDocVentaTpv(string tcPantalla)
      {
         _Mantener_Ejecucion = false;
         FrmDocVentaTpv_Constructor();
      }

      /// <summary>
      /// The object is stored in _Documento before the shared constructor runs _Definir_Documento.
      /// </summary>
      public frmDocVentaTpv(object toDocumento)
      {
         this._Documento = toDocumento;
         FrmDocVentaTpv_Constructor();
      }

      protected virtual void FrmDocVentaTpv_Constructor(int tnCodigo = 0)
      {
         // Persistence is switched off both before and after construction.
         DB._Persist = false;
         InitializeComponent();
         _Definir_Documento();
         this.Shown += new EventHandler(frmDocVentaTpv_Shown);
         _lGestion = false;
         _lOk = frm_Perfil_Load(tnCodigo);
         if (_lOk)
         {
            if (!_lPerfilS50 && DB._dicCacheModulos.ContainsKey("tpv")) { _bTPV = DB._dicCacheModulos["tpv"]._Instalado; }
            if (!_DtesVisibles && _lPerfilS50)
            {
               _DtesVisibles = true;
            }

            // Must run before _ConfigurarPropiedadesNavegacion, because _Navegacion_Condicion
            // reads _Tipo_Doc to choose the TIPO_DOC filter.
            this._Documento._Cabecera._Tipo_Doc = _Tipo_Documento_Habitual;
            _ConfigurarColumnasGrid();
            _Definir_Eventos_Documento();
            if (!_lPerfilS50) { this.KeyUp += new KeyEventHandler(frmDocVentaPed_KeyUp); }
            // KeyPreview makes the form receive key events before its child controls.
            this.KeyPreview = true;

            _ConfigurarPropiedadesNavegacion();

         }
         DB._Persist = false;
      }
      protected virtual void _ConfigurarPropiedadesNavegacion()
      {
         _oBotonera = _Documento._Navegacion;

         _oBotonera._Clave = "C.EMPRESA,C.LETRA,C.NUMERO";
         // Subscribed before _GoTo so the first positioning already raises the handler.
         _oBotonera._ValorActual_Change_Before += _oBotonera__ValorActual_Change_Before;

         _oBotonera._Condicion = _Navegacion_Condicion();

         // Joins C_ALBVEN to D_ALBVEN on EMPRESA, NUMERO and LETRA.
         string _cTabla = DB.SQLDatabase("GESTION", "C_ALBVEN") + " C ";
         _cTabla += " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D on C.EMPRESA=D.EMPRESA AND C.NUMERO=D.NUMERO AND C.LETRA=D.LETRA ";

         _oBotonera._DataBase = "";
         // The alias T is added only here, so the T.* clauses from _Navegacion_Condicion exist
         // only under the same _bTPV flag.
         if (_bTPV)
         {
            _cTabla +=
                  " LEFT Join " + brinoria.db.DB.SQLDatabase("TPV", "C_ALBVEN") + " T " +
                  " On C.EMPRESA = T.EMPRESA " +
                  " And C.NUMERO = T.NUMERO " +
                  " And C.LETRA = T.LETRA";
         }
         _oBotonera._Tabla = _cTabla;
         // Positions on the current company and default letter without giving a NUMERO.
         _oBotonera._GoTo(new Dictionary<string, object>() { { "C.EMPRESA", Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")) }, { "C.LETRA", _LetraDefecto } }, false, true);
      }
      /// <summary>
      /// Each wl_para* flag turns the cursor stop on for its columns: one flag covers units, one
      /// the four price columns and one the six discounts. If no grid is found, _Mostra_Dtes is not
      /// called either.
      /// </summary>
      protected override void _ConfigurarColumnasGrid()
      {
         gridArtDocVenta _gridArtDoc = Devolver_Control_GridArtDoc();
         if (_gridArtDoc != null)
         {
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Unidades, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Precio, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioIVA, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioDivisa, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.PrecioDivisaIVA, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paraprecio")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto1, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto2, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto3, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto4, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto5, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
            _gridArtDoc._NoParar(gridArtDocVenta.NomColsArtDocVenta.Dto6, !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paradtos")));
            _Mostra_Dtes();
         }
      }

      /// <summary>
      /// Builds the navigator's filter. With TPV on, the txtSelTipoDoc control present and
      /// _Tipo_Doc 2, the result is the EMPRESA clause followed by T.TIPO_DOC 2 or 3, then the
      /// optional CAJA and EJERCICIO clauses.
      /// </summary>
      private string _Navegacion_Condicion()
      {
         string _Navegacion_Condicion = "";
         string _cTipoDocInicio = "";
         if (_bTPV)
         {
            // Searches child controls recursively; without this control, no type filter is added.
            if (this.Controls.Find("txtSelTipoDoc", true).Length > 0)
            {
               if (this._Documento._Cabecera._Tipo_Doc == 1)
               {
                  _cTipoDocInicio = " And T.TIPO_DOC = 1 ";
               }
               else
               {
                  _cTipoDocInicio = " And (T.TIPO_DOC = 2 Or T.TIPO_DOC = 3) ";
               }
            }
            string _cCajaInicio = "";
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_tick_caja")))
            {
               _cCajaInicio = "AND T.CAJA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_cajatpv"), DB.SQLType.T_Texto, ' ');
            }

            string cFiltroAnyo = string.Empty;
            // The fiscal year filter is dropped only when wl_Torbetro and wl_ejercicioautomatico are
            // both on.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Torbetro")) || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ejercicioautomatico")))
            {
               cFiltroAnyo = " And T.EJERCICIO = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            }

	        _Navegacion_Condicion = " C.EMPRESA=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"))) + _cTipoDocInicio + _cCajaInicio + cFiltroAnyo;
         }
         else
         {
            // Without TPV only the company is filtered, since the T alias is not joined.
            _Navegacion_Condicion = " C.EMPRESA=" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
         }


         return _Navegacion_Condicion;
      }



   }
}
