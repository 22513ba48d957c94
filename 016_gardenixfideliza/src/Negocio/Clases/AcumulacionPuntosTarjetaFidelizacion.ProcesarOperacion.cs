/*
 * Posts or reverses loyalty points for the current sales document with the card service and
 * mirrors the result in the local tables. Eligibility is checked first, the card is registered
 * remotely if it is missing, and the signed amount and points are sent. The invoice header is then
 * marked. When per-line points exist, they are grouped by line and written to the document lines.
 * Next come prior-year cleanup for transferred cancellations and linking the card to the customer.
 * The document is saved and its add-on reloaded last, in an order that depends on the process
 * type.
 */
using System;
using System.Data;
using System.Linq;

using brinoria.db;
using brinoria.cliente;
using brinoria.global;
using brinoria.listados.Clases;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class AcumulacionPuntosTarjetaFidelizacion
    {
        /// <summary>
        /// Relies on instance state (_Documento, _Tarjeta, _Importe, _Puntos, _dtPuntos,
        /// _TipoProceso) being set beforehand; failures are reported only through _Error_Message,
        /// and an ineligible document returns without setting it.
        /// </summary>
        public void _Procesar_Operacion( string lcTarjeta, string lcEjerAbono, string lcNumAbono, string lcLetraAbono, string lcSetAbono  )
        {

            // Fiscal year and company come from global variables, so every local update below
            // targets the current session's year and company rather than values on the document.
            string lcEjer = EW_GLOBAL._GetVariable( "wc_any" ).ToString();
            string lcEmpresa = EW_GLOBAL._GetVariable( "wc_empresa" ).ToString();

            // se pueden acumular puntos?
            if ( !_ofideliza._FidelizaFuncs._PuedeAcumularPuntosFactucert( _Documento._Empresa, _Documento._Numero, _Documento._Letra, lcEjer, _Documento._TipoDocumento ) )
                return;

            // existe en fideliza?
            if ( !_ofideliza._FidelizaWS._ExisteTarjeta( 1, _Tarjeta ) )
            {
                // dar de alta si no existe
                _ofideliza._FidelizaFuncs._AltaTarjetaFideliza( _Documento._Cabecera._Cliente, _Tarjeta );

                // existe en fideliza?
                if ( !_ofideliza._FidelizaWS._ExisteTarjeta( 1, _Tarjeta ) )
                {
                    // Registration was attempted but the card still cannot be found, so the method
                    // stops before any points are sent or any table is changed.
                    _Error_Message = "No se ha dado de alta la tarjeta de fidelización";
                    return;
                }
            }

            // Cancellation sends the same amount with the sign flipped, e.g. 25.50 becomes -25.50,
            // so the service reverses the earlier accumulation.
            decimal dcImporte = _Importe * (_TipoProceso == _TiposProceso.Cancelacion ? -1 : 1);

            // acumular puntos
            if( !_ofideliza._FidelizaWS._EnviarPuntos( _Documento._Numero, _Documento._Letra, _Tarjeta, dcImporte, Convert.ToInt32( _Puntos ), lcEjerAbono, lcNumAbono, lcLetraAbono, _Documento._Cabecera._Hora ) )
            {
        		// The service's own message is passed on; nothing local has been written yet at
        		// this point.
        		_Error_Message = _ofideliza._FidelizaWS._Error_Message;
                return;
            }

            // actualizar en la factura: tarjeta, tipo proceso, ejer-num-letra abono
            DB.SQLExec( "Update " + DB.SQLDatabase( _ofideliza._AliasDB, "CAB_AV" ) + " Set TARJETAFID = " + DB.SQLString( _TipoProceso == _TiposProceso.Cancelacion ? "" : lcTarjeta ) + ",  TIPO = " + DB.SQLString( _TipoProceso == _TiposProceso.Cancelacion ? "0" : "1" ) + ( String.IsNullOrWhiteSpace( lcSetAbono ) ? " " : ( "," + lcSetAbono ) ) + " Where EJERCICIO = " + DB.SQLString( lcEjer ) + " And EMPRESA = " + DB.SQLString( lcEmpresa ) + "  And NUMERO = " + DB.SQLString( _Documento._Numero ) + " And LETRA = " + DB.SQLString( _Documento._Letra ) );

            // actualizar los puntos de las lineas del albaran
            if( _dtPuntos.Rows.Count > 0 )
            {
                // agrupar los puntos por linea del albaran
                DataTable dt = _dtPuntos.AsEnumerable()
                .GroupBy( c => new
                {
                    linia = c.Field<int>( "linia" )
                } )
                .Select( g => new
                {
                	linia = g.Key.linia,
                    puntos = g.Sum( y => y.Field<decimal>( "puntoscalc" ) )
                } ).OrderBy( c => c.linia )
                .__CopyToDataTable();

                // Reused for each grouped line; holds the whole-number points written to that
                // line.
                int nPuntos = 0;

                // ponemos a cero o cantidad en la línea del albaran
                foreach( DataRow dr in dt.Rows )
                {
                    // Cancellation zeroes each line. Otherwise the summed decimal points are
                    // converted with Convert.ToInt32, which rounds to the nearest even on ties.
                    // For example, rows of 1.2 and 0.9 on one line sum to 2.1 and give 2, and 2.5
                    // gives 2.
                    nPuntos = _TipoProceso == _TiposProceso.Cancelacion ? 0 : Convert.ToInt32( dr[ "puntos" ] );

                    // The in-memory line is updated in both modes. Only accumulation writes
                    // D_ALBVEN directly; a cancellation reaches storage through the later _Save.
                    dynamic loLinea = _Documento._FindLinea( Convert.ToInt32( dr[ "linia" ] ) );
                    loLinea._Puntos = Convert.ToDecimal( nPuntos );

                    if ( _TipoProceso == _TiposProceso.Acumulacion )
                        DB.SQLExec( "Update " + DB.SQLDatabase( "GESTION", "D_ALBVEN" ) + " Set PUNTOS = " + ( nPuntos ).ToString() + " Where EMPRESA = "
                            + DB.SQLString( lcEmpresa ) + " And NUMERO = " + DB.SQLString( _Documento._Numero ) + " And LETRA = " + DB.SQLString( _Documento._Letra ) + " And LINIA = "
                            + loLinea._Linea );
                }

                // documento traspasado: quitar la tarjeta y los puntos en el ejercicio anterior
                if ( _TipoProceso == _TiposProceso.Cancelacion && _Importe < 0 && _Documento._Cabecera._Traspasado )
                {
                    string lcDb = string.Empty;
                    // The previous year is the current one minus one, e.g. "10" gives 9. A
                    // non-numeric year makes Convert.ToInt16 throw.
                    int nEjerAnt = Convert.ToInt16( lcEjer ) - 1;
                    // If no alias exists for that year, lcDb is left null and the cleanup below is
                    // skipped.
                    DB._oAliasDB.TryGetValue( nEjerAnt.ToString(), out lcDb );

                    if ( !String.IsNullOrWhiteSpace( lcDb ) )
                    {
                        // Clears card, type and credit-note references on the prior-year header.
                        // The next statement zeroes points on all lines of that document, since it
                        // has no LINIA filter.
                        DB.SQLExec( "Update " + DB.SQLDatabase( _ofideliza._AliasDB, "CAB_AV" ) + " Set TARJETAFID = '', TIPO = 0, EJER_AB = '', NUM_AB = '', LETRA_AB = ''  Where EJERCICIO = " + DB.SQLString( nEjerAnt ) + " And EMPRESA = " + DB.SQLString( lcEmpresa ) + " And NUMERO = " + DB.SQLString( _Documento._Numero ) + " And LETRA = " + DB.SQLString( _Documento._Letra ) );
                        DB.SQLExec( "Update " + DB.SQLDatabase( nEjerAnt.ToString(), "D_ALBVEN" ) + " Set PUNTOS = 0  Where EMPRESA = " + DB.SQLString( lcEmpresa ) + " And NUMERO = " + DB.SQLString( _Documento._Numero ) + " And LETRA = " + DB.SQLString( _Documento._Letra ) );
                    }
                }

                // guardar tarjeta en la ficha del cliente
                if( _TipoProceso == _TiposProceso.Acumulacion && !_Documento._Cabecera._oCliente._ClienteContado )
                {
                    // si se ha utilizado tarjeta principal aqui pasamos la tarjeta que se ha metido = principal
                    if ( String.IsNullOrWhiteSpace( _TarjetaPrincipal ) )
                        _TarjetaPrincipal = lcTarjeta;

                    // Still empty only when both the stored principal and the typed card are
                    // blank.
                    if( !String.IsNullOrWhiteSpace( _TarjetaPrincipal ) )
                    {
                        // The customer has no card yet, so the typed card is inserted with an
                        // empty TPRINCIPAL and the customer is exported again.
                        if( String.IsNullOrWhiteSpace( _TarjetaCliente ) )
                        {
                            DB.SQLExec( "Insert Into " + DB.SQLDatabase( _ofideliza._AliasDB, "CLITARJFID" ) + " (CLIENTE, TARJETA, TPRINCIPAL) Values  ("
                                + DB.SQLString( _Documento._Cabecera._Cliente ) + ", " + DB.SQLString( lcTarjeta ) + ", '')" );
                            Cliente._ExportarNullStatic( _Documento._Cabecera._Cliente );
                        }

                        // The customer's stored card differs from the principal, so the stored row
                        // is rewritten toward the principal and the customer is exported again.
                        if ( !String.IsNullOrWhiteSpace( _TarjetaCliente ) && _TarjetaPrincipal != _TarjetaCliente )
                        {
                            // transforma la tarjeta secundaria en principal
                            DB.SQLExec( "Update " + DB.SQLDatabase( _ofideliza._AliasDB, "CLITARJFID" ) + " Set TARJETA = " + DB.SQLString( _TarjetaPrincipal ) + " Where CLIENTE = " + DB.SQLString( _Documento._Cabecera._Cliente ) + " And TARJETA = " + DB.SQLString( _TarjetaCliente ) );
                            DB.SQLExec( "Update " + DB.SQLDatabase( _ofideliza._AliasDB, "CLITARJFID" ) + " Set TPRINCIPAL = " + DB.SQLString( _TarjetaPrincipal ) + " Where CLIENTE = " + DB.SQLString( _Documento._Cabecera._Cliente ) + " And TARJETA = " + DB.SQLString( _TarjetaCliente ) );
                            Cliente._ExportarNullStatic( _Documento._Cabecera._Cliente );
                        }

                        // The card used is not the principal, so it is recorded as a secondary
                        // card pointing at the principal. This happens only when the TPRINCIPAL
                        // lookup for this customer and card comes back blank, which avoids
                        // inserting the pair twice.
                        if( _TarjetaPrincipal != _Tarjeta )
                        {
                            if( String.IsNullOrWhiteSpace( DB.SQLValor( "CLITARJFID", "CLIENTE = " + DB.SQLString( _Documento._Cabecera._Cliente ) + " AND TARJETA", _Tarjeta, "TPRINCIPAL", _ofideliza._AliasDB ) ) )
                                DB.SQLExec( "Insert Into " + DB.SQLDatabase( _ofideliza._AliasDB, "CLITARJFID" ) + " (CLIENTE, TARJETA, TPRINCIPAL)  Values (" + DB.SQLString( _Documento._Cabecera._Cliente ) + ", " + DB.SQLString( _Tarjeta ) + ", " + DB.SQLString( _TarjetaPrincipal ) + ")" );
                        }
                    }

                }

                if( _TipoProceso == _TiposProceso.Acumulacion )
                {
                    // Accumulation saves the document before reloading the fidelity add-on.
                    _Documento._Save();

                    // carga el addon del documento
                    _Documento._Addons[ FIDELIZA._NombreAddOn ]._Load( lcEmpresa, _Documento._Numero, _Documento._Letra );
                }
                else
                {
                    // Cancellation does the reverse: it reloads the add-on first, then saves the
                    // document with the zeroed line points.
                    _Documento._Addons[ FIDELIZA._NombreAddOn ]._Load( lcEmpresa, _Documento._Numero, _Documento._Letra );
                    _Documento._Save();
                }
            }
        }

    }
}
