/*
 * Implements the units property of a sales document line: the getter turns a null value into zero,
 * and the setter validates, applies and spreads a new unit count. The setter runs operator
 * permission checks, stores the new value, then rolls back if the origin-line, served-units or box
 * checks reject it. Accepted changes recalculate weight, enforce the line maximum, expand kit
 * components, fire the line event, update the origin document and run delegated extension logic.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Xml.Serialization;

using brinoria;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.docventatpv;


using SWeek = System.DayOfWeek;
using STime = System.DateTime;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            public virtual decimal _Unidades
			{
				get
				{
					// Treating null as zero lets Convert.ToDecimal always return a number.
					if(_nUnidades._NewVal == null) {_nUnidades._NewVal = 0.0m;}

        			return(Convert.ToDecimal(_nUnidades._NewVal));
        		}

				set
				{
					bool VenderCajas = false;
					
					if(_nUnidades._NewVal == null) {_nUnidades._NewVal = 0.0m;}
					
					// Permission checks are skipped when this line and field key is already listed
					// in the document's field list.
					if(!_oDocVentaRef._LlistaCampsLin.Contains(_Linea.ToString()+CampsDocVentaLin.Unidades.ToString())) 
					{
						if(!_oDocVentaRef._Control_Operario("UNIDADES_0","No se permiten unidades a cero.",(value == (0.0m)),_Linea))
						{
			        		return;
						}
						
						// This only blocks a real edit: the value must differ and an earlier value
						// must exist, so a first entry passes.
						if(!_oDocVentaRef._Control_Operario("MOD_LINEAS","No tiene permiso para modificar las unidades. (líneas)",((Convert.ToDecimal(_nUnidades._NewVal) != value) && (_nUnidades._OldVal != null)),_Linea))
						{
			        		return;
						}
					}
					
					// This snapshot holds the pre-edit value, used later to restore units after a
					// maximum or origin-document failure.
					ewCampo CampAnt_nUnidades = _nUnidades._Clonar();
					
					_nUnidades._OldVal = _nUnidades._NewVal;
					_nUnidades._NewVal = value;

					// If the value did not change, nothing else runs.
					if(!_nUnidades._Changed()) {return;}
					
					// If any of these checks fails, both the stored value and the local value
					// return to the previous units.
					if((_ExisteLineaOrigen(value, true, Convert.ToDecimal(_nUnidades._OldVal))) || (_InfraccionDeUnidadesServidas(value)) || (!ValidacionArticuloCaja(value)))
					{
						_nUnidades._NewVal = value = Convert.ToDecimal(_nUnidades._OldVal);
						return;
					}

					ewCampo CampAnt = _nUnidades._Clonar();

					// True when either the article or the line lacks a size or a colour.
					bool ControlListaPrecioVendedor = (string.IsNullOrWhiteSpace(_oArticulo._Talla) || string.IsNullOrWhiteSpace(_oArticulo._Color)) &&
													  (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color));
					if(((_oDocVentaRef._llColor) && (!string.IsNullOrWhiteSpace(_oArticulo._Codigo)) && (Convert.ToBoolean(_oArticulo._Campo("lcolor")))) && ControlListaPrecioVendedor)
					{
						// When size-colour entry reports box selling, the generic path below is
						// skipped because VenderCajas is true.
						VenderCajas = _Show_Unidades_Tallas_Colores(false);
						
						if(VenderCajas && !_Traspasando)
						{
							string sMensErrorTmp2 = string.Empty;
							if(ExtensionesVentasExt.__Gestion_Delegada_Ext_Unidades(this,value,ref sMensErrorTmp2))
							{
								_Recalcular_Coste();
								_Recalcular_Lineas(true);
							}
							
							_oDocVentaRef._Mensaje_Error = sMensErrorTmp2;
						}
					}

					if(_nUnidades._Changed() && !VenderCajas)
					{
						_oDocVentaRef._Control_Modificado(true);
						
						ewCampo CampAnt_Cajas = _nCajas._Clonar();
						ewCampo CampAnt_Peso = _nPeso._Clonar();
						
						_Calcular_Peso(0m);
						
						// On failure, boxes and weight go back to their snapshots and the line is
						// recalculated.
						if(!ContinuarMaximoLinea("UNIDADES",CampAnt_nUnidades,Convert.ToDecimal(_nUnidades._NewVal)))
						{
							_nCajas._NewVal = CampAnt_Cajas._NewVal;
							
							_nPeso._OldVal = CampAnt_Peso._OldVal;
							_nPeso._NewVal = CampAnt_Peso._NewVal;

							_Recalcular_Lineas(true);
							return;
						}

						if(!_Abonando)
						{
							_Insertar_Articulos_Escandallo(value, false);
						}
						
						CampAnt._NewVal = _nUnidades._NewVal;
						
						_oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Unidades, this, CampAnt);
	                    // Units are read back from CampAnt after the event, so whatever value it
	                    // holds then is what the line keeps.
	                    _nUnidades._NewVal = CampAnt._NewVal;

						//DOCUMENTO ORIGEN
						_Recalcular_Lineas(true);
						
						bool _bPuedeModificar = true;
						// When origin-document updating is active and fails, units return to the
						// value held before the setter ran.
						if (AddonsActualizarDocumentoOrigen() && !ActualizarDocumentoOrigen(Convert.ToDecimal(CampAnt_Cajas._OldVal), Convert.ToDecimal(CampAnt._OldVal), ref _bPuedeModificar))
						{
							_nUnidades._NewVal = CampAnt_nUnidades._NewVal;
							_Recalcular_Lineas(true);
							return;
						}

						if (_bPuedeModificar && !_Traspasando)
						{
							// Calculo de unidades directamente despues de que haya cambiado
							string sMensErrorTmp = string.Empty;

							if (ExtensionesVentasExt.__Gestion_Delegada_Ext_Unidades(this, value, ref sMensErrorTmp))
							{
								// For kits whose code starts with REG, each associated line is
								// recalculated instead of this one.
								if (!string.IsNullOrWhiteSpace(_Escandal) && _Escandal.StartsWith("REG", StringComparison.Ordinal))
								{
									foreach (obveVanLinTPV _Linea in _Lineas_Asociadas())
									{
										ExtensionesVentasExt.__Gestion_Delegada_Ext_Unidades(_Linea, _Linea._Unidades, ref sMensErrorTmp);
										_Linea._Recalcular_Coste();
										_Linea._Recalcular_Lineas(false);
									}
								}
								else
								{
									_Recalcular_Coste();
									_Recalcular_Lineas(false);
								}
							}
							_oDocVentaRef._Mensaje_Error = sMensErrorTmp;
						}
						ActualizarMarcaDocumentoTraspasado();
	                }
				}
			}
        }
    }
}
