/*
 * Holds the client code of a sales document header. Reading it returns the stored code, with null
 * turned into an empty string. Writing it first turns the incoming value into a client code, then
 * lets a before-event and the document's permission check reject the change. Once the code is
 * stored and differs from the previous one, the setter runs the document's client-change steps in
 * a fixed order: series assignment, client processes, channel, fiscal retention, optional postal
 * code, add-ons, header save, risk recalculation, events and form refresh.
 */
using System;
using brinoria.db;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace brinoria.docsven
{
    public partial class Docsven
    {
    
        public partial class obveVanCab : IDocVentaCab, brinoria.interficies.ISageReportsFilterProvider, INotifyPropertyChanged, brinoria.interficies.IGetPropiedades
        {
            public string _Cliente
            {
                get
                {
                    // A null value is replaced in the field itself, not only in the returned
                    // string, so later reads see the empty string as well.
                    if (_ewCampoCliente._NewVal == null) _ewCampoCliente._NewVal = "";
                    return Convert.ToString(_ewCampoCliente._NewVal);
                }
                set
                {
                    if (_ewCampoCliente._NewVal == null) _ewCampoCliente._NewVal = string.Empty;

                    bool _bOk = false;

                    string _OldCli = Convert.ToString(_ewCampoCliente._NewVal);
                    brinoria.cliente.Cliente _oClienteOld = null;

                    // The raw value goes through both helpers before any comparison, so it is the
                    // resulting code, not the raw input, that is compared with the old one.
                    string _NewCli = brinoria.functions.FUNCTIONS._Numero_A_Codigo_Cliente(value);
                    _NewCli = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(_NewCli, 0);

                    // Carries the old and new codes to the event handlers and to the permission
                    // check.
                    brinoria.ewbase.ewCampo _newCli = new brinoria.ewbase.ewCampo(_OldCli, _NewCli);

                    #region Modificado/Añadido GISSU 106357 - Filtros en la columna CANAL según el rol "ventas"

                    if (_NewCli != _OldCli)
                    {
                        // A false result from the before-event ends the setter with nothing
                        // changed.
                        bool _occ = _oDocVentaRef._Dispara_Event_Cab_Before(CampsDocVentaCab.Cliente, _newCli);
                        if (!_occ) return;

                        brinoria.cliente.Cliente cliente = new brinoria.cliente.Cliente(_NewCli);

                        // An empty code on the new client leaves _bOk false. Setting the same code
                        // again also leaves it false, so the setter returns without running
                        // anything.
                        if (!string.IsNullOrWhiteSpace(cliente._Codigo))
                        {
                            _oClienteOld = new brinoria.cliente.Cliente(_OldCli);

                            _bOk = _oDocVentaRef._Permitir_Cambio_Cliente(_oClienteOld, cliente);
                        }
                    }

                    #endregion Modificado/Añadido GISSU 106357 - Filtros en la columna CANAL según el rol "ventas"

                    if (_bOk == false) return;

                    _oCliente._Codigo = _NewCli;
                    // The previous value is moved to _OldVal so that _Changed can compare the two.
                    _ewCampoCliente._OldVal = _ewCampoCliente._NewVal;
                    _ewCampoCliente._NewVal = _oCliente._Codigo;

                    if (_ewCampoCliente._Changed())
                    {
                        _oDocVentaRef._RefreshForm = false;
                        // Form refresh stays disabled while the processes run. If series
                        // assignment returns true, the setter stops here, and the flag is left
                        // false.
                        if (AsignarSerieCliente()) return;

                        if (_oClienteOld == null)
                        {
                            _oClienteOld = new brinoria.cliente.Cliente(_OldCli);
                        }

                        _oDocVentaRef._Procesos_Cambio_Cliente(_oClienteOld, _oCliente);

                        //GLPI 309510 - MERGE6.1_GISSUs
                        if (_oDocVentaRef._llTorbetro)
                        {
                            // Old and new values are set to the same ERP code, so this field does
                            // not register as changed.
                            _ewCampoClienteERP._OldVal = _ewCampoClienteERP._NewVal = _oCliente._Campo("clienteerp").ToString();
                        }

                        CambioClienteCanal();

                        RetencionFiscalCliente();

                        // #191397 - Se establece el campo en el caso que se esté editando
                        if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("WL_SOLCODPOST")))
                        {
                            _oDocVentaRef._Cabecera._CPostal = _oDocVentaRef._Cabecera._oCliente._Campo("CODPOST");
                        }

                        _oDocVentaRef._Addons_CodigoCambiado(brinoria.interficies.TipoExecute.After, CampsDocVentaCab.Cliente, _ewCampoCliente);

                        // The previous code is kept so that it can be passed, together with the
                        // new code, to the risk recalculation after the header is saved.
                        string _antVal = Convert.ToString(_ewCampoCliente._OldVal);

                        _oDocVentaRef._Save_Capsalera(); //Forzado PropertyChanged BUG 49522 (este método guarda la cabecera actual; hay que copiar el Cliente a _ewCampoCliente._NewVal)

                        _oDocVentaRef._Recalcular_Riesgo(_antVal, Convert.ToString(_ewCampoCliente._NewVal));

                        _newCli._NewVal = _ewCampoCliente._NewVal;//Si dispara evento que refresca éste campo (caso Ups)
                        // The plain event fires before the after-event, and both receive the
                        // refreshed payload.
                        _oDocVentaRef._Dispara_Event_Cab(CampsDocVentaCab.Cliente, _newCli);//ANTES
                        _oDocVentaRef._Dispara_Event_Cab_After(CampsDocVentaCab.Cliente, _newCli);//DESPUÉS

                        _oDocVentaRef._RefreshForm = true;
                        _oDocVentaRef._Refrescar_Form();

                        // These two steps receive the raw value as it was assigned, not the
                        // converted code.
                        CambioClienteCamposAdicionales(value);
                        CambioClienteLotesSeries(value);
                    }
                }
            }
            
        }
    }
}
