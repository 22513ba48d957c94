/*
 * Deleting a sales document with loyalty points enabled runs in two passes. In the Before pass it
 * checks gift-card lines and the loyalty header, warns the user, and writes points and amount into
 * V_CAB_AV. In the After pass it reverses unused gift cards and the loyalty operation through the
 * web service, deletes the header record, then runs the base delete. The After pass sends the
 * PUNTOS and IMPORTE held in V_CAB_AV, which the Before pass fills.
 */
#pragma warning disable
namespace gardenix.fideliza.Negocio.Clases
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;


    public partial class ExtDocVenta_Fideliza : brinoria.ewbase._ExtensionDocVentaDocumento
    {

public override bool _Delete() {
            bool resultado = true;
            // When the "wl_puntos" global is false both passes return true at once, so
            // base._Delete is not reached from here.
            if (!System.Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_puntos"))) {
    		    return true;
            }
             string documento = base._Documento._Numero;
		    string letraserie = base._Documento._Letra;
		
		    if (this._eBeforeAfter == brinoria.interficies.TipoExecute.Before)
            {
                // Set when any card's balance differs from its loaded amount. The loop stops at
                // the first such card, so the message only says that some cards won't be deleted.
                bool _tarjetaRegaloConsumo = false;
                bool tarjetaConRegalo = false;
                String sMsg = "";

                if (_Lineas.Count > 0)
                {
                    foreach (gardenix.fideliza.Negocio.Clases._Extension_Lin_AV _linea in _Lineas)
                    {
                        if (!string.IsNullOrWhiteSpace(_linea._TarjetaReg))
                        {
                            tarjetaConRegalo = true;
    				        decimal importe = 0;
                            decimal saldo = _ofideliza._FidelizaWS._SaldoTarjetaRegalo(_linea._TarjetaReg, out importe);

                            // A balance that no longer equals the loaded amount means the card has
                            // been used. For example, a card loaded with 50 and now holding 30
                            // counts as consumed.
                            if (saldo != importe)
                            {
                                _tarjetaRegaloConsumo = true;
                                break;
                            }
                        }
                    }

                    if (tarjetaConRegalo)
                    {
                        if (_tarjetaRegaloConsumo)
                        {
                            sMsg = "El albarán que desea borrar contiene líneas con tarjetas de regalo asociadas que ya han realizado operaciones." + Environment.NewLine +
                                "Las tarjetas de regalo que ya han efectuado operaciones no se borrarán de la web de fidelización.";
                        }
                        else
                        {
                            sMsg = "El albarán que desea borrar contiene líneas con tarjetas de regalo asociadas." + Environment.NewLine +
                                "Se borrarán las tarjetas de regalo de la web de fidelización.";
                        }
                    }
                }

                if (V_CAB_AV._Reccount > 0)
                {
                    string tarjeta = V_CAB_AV._Value("TARJETAFID", "");
                    if (!string.IsNullOrWhiteSpace(tarjeta))
                    {
                        // Type 1 is a points accumulation and type 2 a points liquidation. Any
                        // other type leaves puntos and importe at 0, and those zeros are still
                        // written back below.
                        int tipoOp = (int)V_CAB_AV._Value("TIPO", 0);
        		
        				decimal importe = 0;
        				int puntos = 0;
        				     
                        if (!string.IsNullOrWhiteSpace(sMsg))
                            sMsg += Environment.NewLine + Environment.NewLine;

                        DateTime fechaOpDatTime;
        				string documentoOp;

        				if (tipoOp == 1)
        				{
                            sMsg += "El albarán que desea borrar ha acumulado puntos a la web de fidelización." + Environment.NewLine +
                                "Se borrará la operación de la web de fidelización.";

        					decimal vPunto = _ofideliza._FidelizaWS._ValorPunto(1, documento, letraserie);
        					
        					// Adds the PUNTOSCALC column of the returned table. Convert.ToInt32
        					// rounds to the nearest even number, so 2.5 + 1.0 = 3.5 becomes 4.
        					puntos = Convert.ToInt32(((DataTable)_ofideliza._FidelizaFuncs._Calcular_Puntos(documento, letraserie, _Documento._Cabecera._Fecha, vPunto, 0, true)).AsEnumerable().Sum(s => s.Field<decimal>("PUNTOSCALC")));

        					importe = _Documento._Pie._TotalDocumento;
        				}

        				if (tipoOp == 2)
        				{
                            sMsg += "El albarán que desea borrar es un albarán de liquidación de puntos." + Environment.NewLine +
                                "Se borrará la operación de la web de fidelización.";

        					_ofideliza._FidelizaWS._ObtenerDatosDocumento(documento, letraserie, out importe, out puntos, out documentoOp, out fechaOpDatTime);
				        }

        				// These are stored so that the After pass can send them back negated.
        				V_CAB_AV._Replace("PUNTOS", puntos);
        				V_CAB_AV._Replace("IMPORTE", importe);                
                    }
                }

                if (!string.IsNullOrWhiteSpace(sMsg))
                    _Documento._MessageBox(sMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                // The Before pass always returns true, so the warning never stops the delete.
                return true;
            }

            foreach (gardenix.fideliza.Negocio.Clases._Extension_Lin_AV _linea in _Lineas)
            {
                if (!string.IsNullOrWhiteSpace(_linea._TarjetaReg))
                {
    				decimal importe = 0;
                    decimal saldo = _ofideliza._FidelizaWS._SaldoTarjetaRegalo(_linea._TarjetaReg, out importe);

                    // Only cards still holding their full loaded amount are reversed, by
                    // activating them with the negated amount. Used cards stay on the loyalty web.
                    if (saldo == importe)
                    {
                        _ofideliza._FidelizaWS._ActivarTarjetaRegalo(documento, letraserie, _linea._TarjetaReg, importe * -1);
                    }
                }
            }
		
		    if (V_CAB_AV._Reccount > 0)
            {
                string tarjeta = V_CAB_AV._Value("TARJETAFID", "");
                if (!string.IsNullOrWhiteSpace(tarjeta))
                {
                    int tipoOp = (int)V_CAB_AV._Value("TIPO", 0);
        			
        			// Sends the stored amount and points with their signs flipped, undoing the
        			// original accumulation.
        			if (tipoOp == 1)
                        _ofideliza._FidelizaWS._EnviarPuntos(documento, letraserie, tarjeta, V_CAB_AV._Value("IMPORTE", 0) * -1, V_CAB_AV._Value("PUNTOS", 0) * -1, V_CAB_AV._Value("EJER_AB", ""), V_CAB_AV._Value("NUM_AB", ""), V_CAB_AV._Value("LETRA_AB", ""), base._Documento._Cabecera._Fecha);
        		
        			if (tipoOp == 2)
        			{
        				// A liquidation document is not reversed with negative points; this call
        				// is made instead.
        				_ofideliza._FidelizaWS.ObtenerLineaCobro(99, documento, letraserie);
        			}
                }

                // The header row is deleted and saved whenever one exists, even when it has no
                // loyalty card, and before the base document delete runs.
                V_CAB_AV._Delete();
                V_CAB_AV._TableUpdate();
            }

            // The method's result is whatever the base delete returns, since every step above only
            // returns early with true.
            resultado = base._Delete();

            return resultado;
        }
    }
}
