/*
 * Checks the company data needed before fiscal models are generated, refreshes the loaded books
 * while keeping the user's deselected invoices, and resolves the SII territories on demand.
 * _PreValidateConfiguracion collects the missing items and can pass them to
 * _MensajePrevalidarConfiguracion, which builds _Mensaje_Error. _Refresh reloads data through
 * _DescargarDatos, then reloads each book that matches the annual filter. The periods table and
 * the territory properties are stored in fields on first read and reused after that.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using brinoria.contabilidad;
using brinoria.global;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscalLibrosBase : IModeloFiscalLibros, IDisposable
    {
        /// <summary>
        /// Returns one line per missing item, so an empty list means nothing is missing. The
        /// company SII flag is checked only when _Modelo is "SII".
        /// </summary>
        public virtual List<string> _PreValidateConfiguracion(bool tlMensaje = true)
        {
            // Cleared first so an error from an earlier check does not remain when everything is
            // now filled in.
            _Mensaje_Error = string.Empty;
            List<string> lstIncidenciasConfiguracion = new List<string>();
            if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._ApellidosTC))
            {
                lstIncidenciasConfiguracion.Add($" - Nombre o Razón social, en la pestaña General/Datos fiscales.");
            }
            if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._CifTC))
            {
                lstIncidenciasConfiguracion.Add($" - N.I.F., en la pestaña General/Datos fiscales.");
            }
            if (string.IsNullOrWhiteSpace(_RutaXML))
            {
                lstIncidenciasConfiguracion.Add($" - Ruta de generación de los modelos, en la pestaña General/Datos fiscales.");
            }
            if (_Modelo == "SII" && !EW_GLOBAL._Empresa._SII)
            {
                lstIncidenciasConfiguracion.Add($" - Empresa acogida al SII, en la pestaña Contabilidad/SII.");
            }

            if(tlMensaje) _MensajePrevalidarConfiguracion(lstIncidenciasConfiguracion);
            return lstIncidenciasConfiguracion;
        }

        public void _MensajePrevalidarConfiguracion(List<string> tlstIncidenciasConfiguracion)
        {
            string lcMensaje = string.Empty;

            // When the list is empty, _Mensaje_Error is left as it was.
            tlstIncidenciasConfiguracion.ToList().ForEach(i => ConcatIncidenciasErrores(ref lcMensaje, i));
            if(!string.IsNullOrWhiteSpace(lcMensaje))
                _Mensaje_Error = "Rellene el/los siguientes datos en el mantenimiento de empresa: " + Environment.NewLine + Environment.NewLine + lcMensaje;
        }

        public virtual DataTable _DataTablePeriodos()
        {
            if (_dtDataTablePeriodos == null)
            {
                // Queried only on the first call. Later calls return the same table.
                _dtDataTablePeriodos = CONTABILIDAD._ConsultarPeriodos();
            }
            return _dtDataTablePeriodos;
        }

        public bool _Refresh()
        {
            // Stores the identifiers of deselected invoices before the data is reloaded, so the
            // selection can be restored on each book after _Load.
            _Libros.ToList().ForEach(l =>
                ((LibroBase)l)._lstNoSeleccionados = l._Filas.Where(r => !r._Seleccion).Select(r => r._IdentificacionFactura).ToList()
            );

            _DescargarDatos();

            // Only annual books are reloaded when the filter is annual, and only non-annual books
            // otherwise.
            foreach (LibroBase lolibro in _Libros.AsEnumerable().Where(x => (x._PresentacionLibro == TipoPresentacionLibro.Anual && _ConfiguracionFiltros._Anual) || (x._PresentacionLibro != TipoPresentacionLibro.Anual && !_ConfiguracionFiltros._Anual)).ToList())
            {
                var llNoSel = (lolibro._lstNoSeleccionados != null && lolibro._lstNoSeleccionados.Count > 0);
                lolibro._Load();
                // With no stored list, every row is selected. Otherwise only stored identifiers
                // stay deselected: with rows A, B and C, and B stored, A and C are selected and B
                // is not.
                lolibro._Filas.ToList().ForEach(r => r._Seleccion = llNoSel ? !lolibro._lstNoSeleccionados.Contains(r._IdentificacionFactura) : true);
                lolibro._lstNoSeleccionados?.Clear();
                // Reset so the next refresh captures the selection again.
                lolibro._lstNoSeleccionados = null;
                _RefreshLibro?.Invoke(lolibro);
            }
            
            return true;
        }

        public virtual bool _BloquearPermitirGenerarLibros()
        {
            // Generation is refused while the SII territory check fails.
            if (!ValidarTerritoriosConfiguradosSII()) return false;

            return true;
        }

        public string _UsuarioBloqueo { get { return _cUsuarioBloqueo; } }

        public virtual bool _BloquearModelo()
        {
            return true;
        }

        public virtual bool _DesbloquearModelo()
        {
            // Only the lock user is cleared here, because _BloquearModelo sets nothing in this
            // class.
            _cUsuarioBloqueo = String.Empty;
            return true;
        }

        public virtual List<Interficies.ITerritorio> _Territorios {
            get {
                if(_lstTerritorios == null) _lstTerritorios = _GetListaTerritoriosSII();
                return _lstTerritorios;
            }
        }

        public virtual Interficies.ITerritorio _Territorio {
            get {
                // The configured territory is used first, then code 0 as the default. The result
                // stays null if neither is found.
                if(_oTerritorio == null)
                    _oTerritorio = _GetTerritorioConfiguradoSII(true);

                if(_oTerritorio == null)
                    _oTerritorio = _Territorios.Find(t => t._Codigo == 0); //por defecto

                return _oTerritorio;
            }
        }

        public virtual Interficies.ITerritorio _Territorio2
        {
            get
            {
                // Resolved only when the company manages territories. Otherwise this stays null.
                if (_oTerritorio2 == null && EW_GLOBAL._Empresa._SIIGestionTerritorios)
                    _oTerritorio2 = _GetTerritorioConfiguradoSII(false);

                if (_oTerritorio2 == null && EW_GLOBAL._Empresa._SIIGestionTerritorios)
                    _oTerritorio2 = _Territorios.Find(t => t._Codigo == 0); //por defecto

                return _oTerritorio2;
            }
        }

        public virtual bool _DobleTerritorio {
            get {
                // Read from the company once, so a later change to that flag is not seen here.
                if(_lDobleTerritorio == null) _lDobleTerritorio = EW_GLOBAL._Empresa._SIIGestionTerritorios;
                return Convert.ToBoolean(_lDobleTerritorio);
            }
        }
    }
}
