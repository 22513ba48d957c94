/*
 * Resets, loads and saves the header state of a sales document, inside a nested partial class of
 * Docsven. _DescargarDatos first has the footer's shipping object, reached through the dynamic
 * document reference, clear itself, then returns most header fields to defaults. _Load fills the
 * same fields from a header DataRow. _Save commits a fixed set of tracked field objects. Tracked
 * fields hold an old and a new value, and both reset and load set them to the same value.
 * _Show_frmSelOper is a separate helper that returns an operator code picked in a modal dialog.
 */
using log4net;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.reports;
using Sage.XBRL;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using Win = System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, System.ComponentModel.INotifyPropertyChanged, IGetPropiedades
        {
            #region Metodos

            /// <summary>
            /// Descargar los datos de Cabecera de Documento de Venta          
            /// </summary>
            /// <returns> True si todo va bien, False si hubo cualquier error</returns>
            public virtual bool _DescargarDatos()
            {

                #region Descargar Datos
                
                ((dynamic)_oDocVentaRef)._Pie._Portes._DescargarDatos();
                
                #endregion

                #region Poner Campos a Object

                // Chained assignment gives each tracked field the same old and new value, so the
                // cleared value is the starting point for later edits.
                _ewCampoClienteERP._NewVal = _ewCampoClienteERP._OldVal = string.Empty;
                _oCliente._ClienteERP = string.Empty;
                _ewCampoCliente._NewVal = _ewCampoCliente._OldVal = string.Empty;
                _ewCampoAlmacen._NewVal = _ewCampoAlmacen._OldVal = string.Empty;
                _ewCampoClienteERP._NewVal = _ewCampoClienteERP._OldVal = string.Empty;
                // The date field is cleared to null rather than to a date, unlike the text fields,
                // which get an empty string.
                _ewCampoFecha._NewVal = _ewCampoFecha._OldVal = null;
                _ewCampoVendedor._NewVal = _ewCampoVendedor._OldVal = string.Empty;
                // Exchange rate and stock coefficient reset to 1, not 0, so a reset document keeps
                // a multiplier of one.
                _ewCampoCambio._NewVal = _ewCampoCambio._OldVal = 1;
                _ewCampoStockCoef._NewVal = _ewCampoStockCoef._OldVal = 1;
                _ewCampoOperario._NewVal = _ewCampoOperario._OldVal = string.Empty;
                _oCliente._Codigo = string.Empty;
                _oOperario._Codigo = string.Empty;
                // The work object can be null here, so it is cleared only when present; _Load
                // touches it only when the document's _llObra flag is true.
                if (_oObra != null)
                {
                    _oObra._Codigo = string.Empty;
                }

                // With no global currency object, the code comes from the "wc_moneda" variable
                // converted to string. Otherwise it is the global currency's _Codigo. Each branch
                // also assigns _OldVal, so old and new values match.
                _ewCampoDivisa._NewVal = brinoria.@global.EW_GLOBAL._Moneda == null ? _ewCampoDivisa._OldVal = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda")) : _ewCampoDivisa._OldVal = brinoria.@global.EW_GLOBAL._Moneda._Codigo;

                // Called only after the currency field holds its reset code.
                AsignarDivisa(_Divisa);

                _cFormaPago = string.Empty;
                _cTarifa = string.Empty;
                _IvaInc = false;
                _Comms = false;                
                _nEnv_cli = 0;
                _nImpDivisa = 0.0m;
                _nImporte = 0;
                _nPeso = 0.0m;
                _nLitros = 0.0m;
                _cObra = string.Empty;
                _Observacio = string.Empty;                
                _cRuta = string.Empty;
                _Factura = string.Empty;
                _ewCampoCPostal._NewVal = _ewCampoCPostal._OldVal = string.Empty;
                // Cash-sale data and export value are set to null rather than to empty objects.
                _oDatosContado = null;
                _Exportar = null;
                _cCanal = string.Empty;
                _Impreso = false;
                _TraspasadoEjercicio = false;
                _nCalculoDivisaSegunBase = 0;
                _Mensaje_Info_Cambio = "";
                _TipoCambio = eTipoCambio.Indeterminado;
                _lClonarTodasPropCabecera = true;
                _cGuid_Id = "";
                _dCreated = null;
                _dModified = null;
                ((dynamic)_oDocVentaRef)._drCabeceraPieCopia = null;

                #endregion

                // Returns true on every path; a failure would surface as an exception instead.
                return true;
            }
            
            /// <summary>
            /// Asignar todas las propiedades de Cabecera cuando se carga un Documento de Venta,
            /// procedente de los datos del DataRow de Cabecera
            /// </summary>
            /// <param name="tdrCab">Datos del Documento de Venta</param>
            /// <returns>Cierto si todo va bien</returns>
            public virtual bool _Load(DataRow tdrCab)
            {
                // A fresh Cliente carrying only the row's code becomes the document client; no
                // other client data is read here.
                var lObj = new brinoria.cliente.Cliente();
                lObj._Codigo = tdrCab["cliente"].ToString();
                _oCli = lObj;
                _ewCampoCliente._OldVal = _ewCampoCliente._NewVal = lObj._Codigo;

                _ewCampoClienteERP._OldVal = _ewCampoClienteERP._NewVal = Convert.ToString(tdrCab["clienteerp"]);
                _ewCampoAlmacen._OldVal = _ewCampoAlmacen._NewVal = Convert.ToString(tdrCab["almacen"]);

                // A blank or whitespace operator is replaced by the company's default operator
                // only when the "wl_operari" global is true. A null variable converts to false, so
                // it keeps the blank.
                string lcOperario = tdrCab["operario"].ToString();
                if (string.IsNullOrWhiteSpace(lcOperario) && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_operari")))
                {
                    lcOperario = brinoria.@global.EW_GLOBAL._Empresa._CodigoOperarioDefecto;
                }
                
                var loOperario = new Operario();
                loOperario._Codigo = lcOperario;
                this._oOper = loOperario;
                this._ewCampoOperario._OldVal = this._ewCampoOperario._NewVal = loOperario._Codigo;

                // The currency is applied from the row before the tracked currency field is set to
                // the same code.
                AsignarDivisa(tdrCab["divisa"].ToString());
                _ewCampoDivisa._OldVal = _ewCampoDivisa._NewVal = tdrCab["divisa"].ToString();
                ((dynamic)_oDocVentaRef)._cAsi = tdrCab["asi"].ToString();
                _Factura = tdrCab["factura"].ToString();
                                
                // Convert.ToDateTime and Convert.ToDecimal throw on DBNull, so "fecha", "cambio"
                // and the other numeric, boolean and date columns must hold values. Text columns
                // read through ToString or Convert.ToString give an empty string for DBNull.
                _ewCampoFecha._OldVal = _ewCampoFecha._NewVal = Convert.ToDateTime(tdrCab["fecha"]);                
                _cFormaPago = tdrCab["fpag"].ToString();
                _cTarifa = Convert.ToString(tdrCab["tarifa"]);
                _lIvaInc= Convert.ToBoolean(tdrCab["iva_inc"]);
                _CalculoDivisaSegunBase= Convert.ToInt32(tdrCab["calculo"]);
                
                _ewCampoVendedor._OldVal = _ewCampoVendedor._NewVal = tdrCab["vendedor"].ToString();               
                _ewCampoCambio._OldVal = _ewCampoCambio._NewVal = Convert.ToDecimal(tdrCab["cambio"]);
                // Comes after currency and rate are loaded, since the change type is evaluated
                // from both.
                _TipoCambio = Divisa._EvaluarTipoCambio(_Divisa, _Cambio);
                _lComms= Convert.ToBoolean(tdrCab["comms"]);
                _nEnv_cli= Convert.ToInt32(tdrCab["env_cli"]);
                _nImporte=Convert.ToDecimal(tdrCab["importecab"]);
                _nImpDivisa = Convert.ToDecimal(tdrCab["impdivisa"]);
                _nPeso= Convert.ToDecimal(tdrCab["pesocab"]);
                _nLitros=Convert.ToDecimal(tdrCab["litros"]);
                _cObra = tdrCab["obra"].ToString();
                // The work object gets the code only when the document's _llObra flag is true.
                // Otherwise _cObra alone holds it.
                if (((dynamic)_oDocVentaRef)._llObra)
                {
                    _oObra._Codigo = _cObra;
                }                    
                _cObservacio=tdrCab["observacio"].ToString();                
                _cRuta=tdrCab["ruta"].ToString();
                
                _ewCampoStockCoef._OldVal = _ewCampoStockCoef._NewVal = Convert.ToDecimal(tdrCab["stock_coef"]);
                _cCanal = tdrCab["canal"].ToString();     
                   
                _ewCampoCPostal._OldVal = _ewCampoCPostal._NewVal= Convert.ToString(tdrCab["codpost"]);

                // The "impreso" column may be absent from the table; then the document counts as
                // not printed.
                _Impreso = tdrCab.Table.Columns.Contains("impreso") ? Convert.ToBoolean(tdrCab["impreso"]) : false;
                // The export date is set only when the value's runtime type is DateTime. For
                // DBNull, _dExportar keeps whatever it held before.
                if(tdrCab["exportar"].GetType().ToString().Trim().ToLower() == "system.datetime")
                    _dExportar=Convert.ToDateTime(tdrCab["exportar"]);

                // Cash-sale details load only for a cash client on a document whose _TipoDoc is
                // not 3.
                if (((dynamic)_oDocVentaRef)._TipoDoc != 3 && _oCliente._Es_Contado())
                {
                    _DatosContado._Load();
                }
                
                // "traspejer", "createdcab" and "modifiedcab" must be non-null, or the conversions
                // throw.
                _TraspasadoEjercicio = Convert.ToBoolean(tdrCab["traspejer"]);
                _cGuid_Id = Convert.ToString(tdrCab["guid_idcab"]);
                _dCreated = Convert.ToDateTime(tdrCab["createdcab"]);
                _dModified = Convert.ToDateTime(tdrCab["modifiedcab"]);
                return true;
            }
                                
            /// <summary>
            /// Actualizar los datos de Cabecera de Documento de Venta           
            /// </summary>
            public virtual void _Save()
            {
                
                // Only these eight tracked fields are committed. The currency and ERP-client
                // fields, and the plain members, are not passed to _Update here.
                _ewCampoFecha._Update();
                _ewCampoVendedor._Update();
                _ewCampoAlmacen._Update();
                _ewCampoCliente._Update();
                _ewCampoCambio._Update();
                _ewCampoStockCoef._Update();
                _ewCampoOperario._Update();
                _ewCampoCPostal._Update();
            }            

            /// <summary>
            /// abrir la pantalla de seleccion de operarios para asignar en propiedades
            /// </summary>
            public virtual string _Show_frmSelOper(string tcOperario)
            {
                var lResult = "";
                // The dialog opens with the current operator code. The result is the selected
                // operator when it closes with OK, and an empty string otherwise.
                var frm = new brinoria.formul.Forms.frmSelOper(tcOperario);
                frm._ShowDialog();
                if (frm.DialogResult == DialogResult.OK)
                {
                    lResult = frm._Operario;
                }
                frm = null;
                return lResult;
            }

            #endregion

   
        }
    }
}
