/*
 * Hooks a loyalty check into saving, deleting and editing a sales document, with all calls made
 * through a dynamic reference to the object itself, so member names are resolved at run time. The
 * save entry point runs configured extension methods in a fixed order around a per-line pass. That
 * pass validates each grid line against the loyalty web service, looks up the line's extension row
 * and, when exactly one row is found, registers its points. The transaction is committed only
 * after every line passes. Deleting, editing and the save prompt each open the Cobros_Con_Tarjeta
 * program for the same document id, in different window states.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Data;
using System.Windows.Forms;
using EW_Componentes = brinoria.componentes.EW_Componentes;
using EW_DIALOGRESULT = brinoria.Componentes.F_GENERICA.EW_DIALOGRESULT;

namespace gardenix.fideliza.Negocio.Clases
{ 
//**************************************************************

public partial class ExtDocVenta_Fideliza :
    brinoria.ewbase._ExtensionDocVentaDocumento
{ 
	//**********************************************

    const string NombreMetodoActualizarTDocumentoFacturaTipo = "ActualizarTDocumentoFacturaTipo";
    /// <summary>
    /// Keys looked up in each extension's property dictionary by the save entry point below; each
    /// names a method that is launched only when its configured value is set.
    /// </summary>
    const string NombreMetodoInsertarOActualizarTDocumentoFactura = "InsertarOActualizarTDocumentoFactura";
    const string NombreMetodoComprobarValorCabeceraYAtributosIguales = "ComprobarValorCabeceraYAtributosIguales";
    const string NombreMetodoComprobarValoresIguales = "ComprobarValoresIguales";

    /// <summary>
    /// Per-line save check. It returns true without touching the transaction when the store's
    /// loyalty flag is off, the article code is blank, or neither management flag 2 nor 3 is set;
    /// otherwise it returns true only after every grid line passes and the commit runs.
    /// </summary>
    public override bool _GrabarAdvertencia()
    {
        dynamic _EJB = this;

        bool _lRetValue = false;
        string _cCadenaSQL = "";

        DataTable _q = null;
        try
        {
            // A LLEVA_FIDELIZA property text other than "true" or "false", blank included, is
            // treated as false, so the check is skipped.
            bool _lLlevaFideliza;
            if ((!bool.TryParse(Convert.ToString((object)_EJB._Almacen._Prop("LLEVA_FIDELIZA")), out _lLlevaFideliza) || !_lLlevaFideliza) || 
            	((string)(_EJB._Articulo.Code))._EmptyAsNull() == null) 
            {
                return true;
            }

            // _Gestion[3] selects "TIV"; "TIC" is used only when [3] is false and [2] is true,
            // because both false returns on the next line.
            string _TInterno = ((bool)(_EJB._Gestion[3])) ? "TIV" : "TIC";
            if (((bool)(_EJB._Gestion[3])) != true && ((bool)(_EJB._Gestion[2])) != true) 
                return true;

            foreach (dynamic p_linia in _EJB._Grid.Rows)
            {
                dynamic _Linia = p_linia.Value;

                //Validar FIDELIZA COMERCIO
                _lRetValue = _Validacion_FidelizaWS(_TInterno, ref _Linia);

                // A failed validation returns false at once, without the rollback used for a
                // failed service call further down.
                if (!_lRetValue) 
                {
                    return false;
                }
                else
                {
                    // The "QUERY" entry is removed before it is added, so the list holds only the
                    // current line's statement, and it is removed again after the lookup.
                    if (_EJB._ListaGrids._Contains("QUERY")) 
                        _EJB._ListaGrids._Remove("QUERY");

                    // Single quotes in the document id and article code are doubled, so O'Neil
                    // becomes O''Neil inside the literal; the line number uses the database number
                    // format.
                    _cCadenaSQL = 
                    	"SELECT * FROM " + 
                    	_EJB.GetSqlName(GetTable(typeof(_Extension_Lin_AV))) + 
                    	" WHERE Id_Documento = '" + Convert.ToString(_EJB._Id).Replace("'", "''") + "' AND Linea = " + 
                    	_Linia._Linea._cFormatear(brinoria.fmtDB.fmtNumero) + 
                    	" AND Codigo_Articulo = '" + Convert.ToString(_EJB._Articulo.Code).Replace("'", "''") + 
                    	"' AND Estado = 1 ORDER BY LINEA";

                    _EJB._ListaGrids._Agregar("QUERY", _cCadenaSQL);
                    _EJB.__AD.Open(ref _q, ref _cCadenaSQL, 30);

                    // The service is called only for exactly one matching active row; with zero or
                    // several rows, _lRetValue keeps the true value from the validation and the
                    // line passes.
                    if (_q.Rows.Count == 1) 
                    {
                        dynamic _wGenerica = _EJB._wGENERICA;
                        _lRetValue = _EJB._Fideliza._FidelizaWS._Alta_PuntosEstado_WEBSERVICES(ref _q, _EJB._Id, _Linia._Linea._cFormatear(brinoria.fmtDB.fmtNumero), ref _wGenerica);
                    }
                    
                    if (_EJB._ListaGrids._Contains("QUERY")) 
                        _EJB._ListaGrids._Remove("QUERY");

                    // A failure from the service rolls back and returns false, so the loop
                    // stops at the first failed line.
                    if (!_lRetValue) 
                    {
                        _EJB._mdtConex._RollBack(""); 
                        return false;
                    }
                }
            }

            // Reached only when every line passed; with no grid rows the loop does nothing and the
            // commit still runs.
            _EJB._mdtConex._CommitTransaction();

            return true;
        }
		finally
		{
            // Runs on every exit path, including the early returns inside the loop.
            if (_q != null) 
                _q.Dispose();
		}
    }
    //**********************************************
    public override void _QueBorrar(int 
        _EJB_Id, int _Flags)
    {
        dynamic _EJB = this;
        
        // Opens Cobros_Con_Tarjeta in window state 3 for this document's id and loads its content
        // and tables; the window is left open.
        dynamic _TraAbr = EW_Componentes._wGENERICA._mostrarPrograma(typeof(gardenix.fideliza.Negocio.Clases.Cobros_Con_Tarjeta).FullName);
        _TraAbr._EstadoVentana = 3;
        _TraAbr._Id = _EJB._Id;
        _TraAbr._MostrarContenido();
        _TraAbr._iniciarTablas();
    }



    //**********************************************
    public override void _ModificarDocumento_Pre(string 
        _EJB_cId, bool _bOrigen)
    {
        dynamic _EJB = this;

        dynamic _Programa = null;

        try
        {
            // Nothing happens unless the window is in modify mode, meaning _nModificar is above
            // zero.
            if (_EJB._Ventana._nModificar > 0) 
            {
                // Any window already registered under VENTANA_FIDELIZA is closed if it is open, so
                // the fresh one replaces it.
                if (_EJB._Ventana._aListaGrids._Contains("VENTANA_FIDELIZA")) 
                {
                    _Programa = (dynamic)_EJB._Ventana._aListaGrids._Item("VENTANA_FIDELIZA");
                    if (_Programa._EstadoVentana > 0) _Programa._Cerrar();
                }

                _Programa = EW_Componentes._wGENERICA._mostrarPrograma(typeof(gardenix.fideliza.Negocio.Clases.Cobros_Con_Tarjeta).FullName);

                _Programa._EstadoVentana = 2;
                _Programa._Id = _EJB._Id;
                _Programa._MostrarContenido();
                _Programa._iniciarTablas();

                // The open-tasks control is pointed at the new program, marked cancelable and
                // moved into _wControl, and the original reference is cleared.
                _Programa._wTareasAbiertas._Control = _Programa;
                _Programa._wTareasAbiertas._bCancelarControl = true;

                _Programa._wControl = _Programa._wTareasAbiertas;
                _Programa._wTareasAbiertas = null;

                // Removing before adding keeps a single entry under the key; clearing _Programa
                // afterwards leaves the window owned by the list, so the finally block skips
                // disposal.
                _EJB._Ventana._aListaGrids._Remove("VENTANA_FIDELIZA");
                _EJB._Ventana._aListaGrids._Agregar("VENTANA_FIDELIZA", _Programa);
                _Programa = null;
            }
        }
        finally
        {
            // The finally block disposes a window only when the method stops before it is
            // registered; a registered window is kept.
            if (_Programa != null) 
                _Programa.Dispose();
        }
    }

    //************************************
    public override bool _GrabarPregunta_Grabacion() {
        // Shows the card program modally in state 2 and then closes it; OK, IGNORE and NONE allow
        // the save, and any other result stops it.
        dynamic _EJB = this;

        dynamic _TraRes = null;
        bool _TraMens = false;

        dynamic _TraAbr = EW_Componentes._wGENERICA._mostrarPrograma(typeof(gardenix.fideliza.Negocio.Clases.Cobros_Con_Tarjeta).FullName);
        _TraAbr._EstadoVentana = 2;
        _TraAbr._Id = _EJB._Id;
        _TraAbr._MostrarContenido();
        _TraAbr._iniciarTablas();

        _TraRes = _TraAbr._wTareasAbiertas._Modal();
        _TraAbr._Cerrar();

        _TraMens = _TraRes == EW_DIALOGRESULT.OK ||
                   _TraRes == EW_DIALOGRESULT.IGNORE ||
                   _TraRes == EW_DIALOGRESULT.NONE;

        return _TraMens;
    }

    //**********************************************

    public override bool _GrabarAdvertencia(ref string[] 
        _EJB__GrabarAdvertencia, bool _TareasAbiertas)
    {
        dynamic _EJB = this;
        
        bool _breturn = false;
        // _Metodo is reused by every lookup below and cleared in the finally block.
        p_Metodos_PropiedadesExtensiones_Metodo _Metodo = default ;
        try
        {
            // Each pass considers only extensions whose object is ExtDocVenta_Fideliza and whose
            // owner is Fideliza, and it launches a method only when its value differs from
            // _TodosNulos().
            foreach (dynamic p_i in _EJB._EW_This._PropiedadesExtension._Extensiones)
            {
                e_Metodos_PropiedadesExtensiones _extension = p_i.Value;
                if (_extension._Objeto == "ExtDocVenta_Fideliza" && _extension._Propietario == "Fideliza") 
                {
                    if (_extension._Propiedades.TryGetValue(NombreMetodoActualizarTDocumentoFacturaTipo, out _Metodo)) 
                    {
                        if (_Metodo._cValor != _TodosNulos()) 
                        {
                            _Metodo._Lanzar_Metodo(ref _EJB, true);
                        }
                    }
                }
            }

            // Set before the line check; that check runs only when grids are registered and the
            // window state is below 2.
            _EJB._Ventana._sTareasAbiertas = "II";

            if (_EJB._Ventana._aListaGrids._Count > 0 && _EJB._Ventana._EstadoVentana < 2) 
            {
                _breturn = _GrabarAdvertencia();

                if (!_breturn) 
                    return false;   
            }

            // Runs only after the line check has passed or been skipped.
            foreach (dynamic p_i2 in _EJB._EW_This._PropiedadesExtension._Extensiones)
            {
                e_Metodos_PropiedadesExtensiones _extension = p_i2.Value;
                if (_extension._Objeto == "ExtDocVenta_Fideliza" && _extension._Propietario == "Fideliza") 
                {
                    if (_extension._Propiedades.TryGetValue(NombreMetodoInsertarOActualizarTDocumentoFactura, out _Metodo)) 
                    {
                        if (_Metodo._cValor != _TodosNulos()) 
                        {
                            _Metodo._Lanzar_Metodo(ref _EJB, true);
                        }
                    }
                }
            }

            //********************************************
            // extensiones
            _breturn = base._GrabarAdvertencia_Extensiones(ref _EJB__GrabarAdvertencia);
            // A false from the base extension warnings stops the save before the comparison
            // methods run.
            if (_breturn == false) 
                return false; 

            foreach (dynamic p_i3 in _EJB._EW_This._PropiedadesExtension._Extensiones)
            {
                e_Metodos_PropiedadesExtensiones _extension = p_i3.Value;
                if (_extension._Objeto == "ExtDocVenta_Fideliza" && _extension._Propietario == "Fideliza") 
                {
                    if (_extension._Propiedades.TryGetValue(NombreMetodoComprobarValorCabeceraYAtributosIguales, out _Metodo)) 
                    {
                        if (_Metodo._cValor != _TodosNulos()) 
                        {
                            _Metodo._Lanzar_Metodo(ref _EJB, true);
                        }
                    }
                    // Both comparison methods are tried for each matching extension, with the
                    // header-and-attributes one first.
                    if (_extension._Propiedades.TryGetValue(NombreMetodoComprobarValoresIguales, out _Metodo)) 
                    {
                        if (_Metodo._cValor != _TodosNulos()) 
                        {
                            _Metodo._Lanzar_Metodo(ref _EJB, true);
                        }
                    }
                }
            }

            return true;
        }
        catch(EW_Excepcion 
            _EJB__Excepcion) 
        {
            // An EW_Excepcion is logged with its message and line, the log is flushed, and the
            // save reports false; other exceptions propagate.
            _EJB.__LOG.__Mensaje("_GrabarAdvertencia Error Capturada: , mensaje:" + _EJB.__Excepcion.__Mensaje()
                 + " linea: " + _EJB.__Excepcion.__Linea());
            _EJB.__LOG.Flush();
            return false;
        }
        finally
		{
			_Metodo = null;
		}

    } //fin modulo

}
}
