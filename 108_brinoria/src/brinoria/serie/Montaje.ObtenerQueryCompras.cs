/*
 * Builds, without running it, the SQL statement that brings one serial-number row of the MODELO
 * table in the COMUNES database into line with a purchase-side operation. It first loads the
 * customer named by the current document line. A switch on the operation then picks a single
 * UPDATE or DELETE. That statement fills sale, deposit or quote columns from _oDocLin fields or
 * from the parameters, and matches the row by serial code. The text is passed through
 * __ToConcatenableQuery before it is returned.
 */
using brinoria.cliente;
using brinoria.db;
using System;

namespace brinoria.serie
{
    public partial class Montaje : Serie
    {
        /// <summary>
        /// Only Cambiar_Documento reads tcSerie, tcEmpresa and tcLetra.
        /// DEPOVEN_Cancelar_Traspaso_ToAlbaran and Cambiar_Documento read tcNumero, and only the
        /// former reads tcLinea. Every other case takes its data from _oDocLin and _Serie.
        /// </summary>
        protected override string ObtenerQueryCompras(eOperacionesCompras teOperacion, string tcSerie = "", string tcEmpresa = "", string tcNumero = "", string tcLetra = "", string tcLinea = "")
        {
            // An operation with no case leaves this empty, and the empty text still goes through
            // __ToConcatenableQuery.
            string lcSql = "";

            string lcCodigoCliente = "";
            Cliente loDatosCliente;
            // The code is taken only when _oDocLin exists and its runtime type exposes a property
            // named _Cliente. Otherwise Cliente is still built and loaded, but with an empty code.
            if ((_oDocLin != null) && (_oDocLin.GetType().GetProperty("_Cliente") != null))
                lcCodigoCliente = _oDocLin._Cliente;
            loDatosCliente = new Cliente(lcCodigoCliente);
            loDatosCliente._Load();

            switch (teOperacion)
            {
                case eOperacionesCompras.Baja:                    

                    // Records the sale and sets ESTADO 6 and ACCESO N. The document number is the
                    // number trimmed at the end, left-padded to 10, plus the trimmed letter; for
                    // example, number "123" and letter "A" give seven spaces, then "123A".
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET VENTA = "
                          + DB.SQLString(_oDocLin._Precio) + ", NUM_VENT = "
                          + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10) + _oDocLin._Letra.ToString().Trim()) + " , FEC_VENT =  "
                          + DB.SQLString(_oDocLin._Fecha) + " , CODEMP = "
                          + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", CLIENTE= "
                          + DB.SQLString(_oDocLin._Cliente.ToString().Trim()) + ", NOMBRE= "
                          + DB.SQLString(loDatosCliente._Nombre.ToString().Trim()) + ", ESTADO= "
                          + DB.SQLString(6)
                          + ", ACCESO= " + DB.SQLString("N")
                          + "WHERE CODIGO = " + DB.SQLString(_Serie);
                    break;


                case eOperacionesCompras.Alta:

                    // Undoes Baja by clearing the sale columns and restoring ESTADO 1 and ACCESO
                    // S.
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET VENTA = 0, NUM_VENT = '', FEC_VENT = null"
                          + ", CLIENTE='', NOMBRE = '', ESTADO=" + DB.SQLString(1)
                          + ", ACCESO= " + DB.SQLString("S")
                          + " WHERE CODIGO = " + DB.SQLString(_Serie);
                    break;

                case eOperacionesCompras.DEPOVEN_Traspaso_ToAlbaran:

                    // Writes the same sale data as Baja but leaves ESTADO and ACCESO as they are.
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET VENTA = "
                          + DB.SQLString(_oDocLin._Precio) + ", NUM_VENT = "
                          + DB.SQLString((_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + _oDocLin._Letra.ToString().Trim()) + " , FEC_VENT =  "
                          + DB.SQLString(_oDocLin._Fecha) + " , CODEMP = "
                          + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", CLIENTE= "
                          + DB.SQLString(_oDocLin._Cliente.ToString().Trim()) + ", NOMBRE= "
                          + DB.SQLString(loDatosCliente._Nombre.ToString().Trim())
                          + "WHERE CODIGO = " + DB.SQLString(_Serie);
                    break;


                case eOperacionesCompras.DEPOVEN_Alta:

                    // Stores the line as a deposit in NUM_DEPO and FEC_DEPO instead of the sale
                    // columns, zeroes VENTA and sets ACCESO N.
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET VENTA = 0, NUM_DEPO = "
                          + DB.SQLString((_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + _oDocLin._Letra.ToString().Trim()) + " , FEC_DEPO =  "
                          + DB.SQLString(_oDocLin._Fecha) + " , CODEMP = "
                          + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", CLIENTE= "
                          + DB.SQLString(_oDocLin._Cliente.ToString().Trim()) + ", NOMBRE= "
                          + DB.SQLString(loDatosCliente._Nombre.ToString().Trim()) + ", ACCESO= " 
                          + DB.SQLString("N") + " "
                          + "WHERE CODIGO = " + DB.SQLString(_Serie);
                    break;

                // Both operations share one statement that clears the deposit columns and restores
                // ESTADO 1 and ACCESO S.
                case eOperacionesCompras.DEPOVEN_Borrar_Alta:
                case eOperacionesCompras.DEPOVEN_Abonar:

                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + "  SET VENTA = 0"
                          + ", NUM_DEPO = '', FEC_DEPO = null"
                          + ", CLIENTE='', NOMBRE=''"
                          + ", ESTADO=" + DB.SQLString(1)
                          + ", ACCESO= " + DB.SQLString("S")
                          + "WHERE CODIGO = " + DB.SQLString(_Serie);
                    break;

                case eOperacionesCompras.DEPOVEN_Cancelar_Abono:
                    {
                        string lcUltimoDepositoVenta = "";
                        DateTime ltFechaDepVenta = System.DateTime.Today;

                        // The deposit number and date come back through the ref arguments. The
                        // empty string and today's date remain only if the call leaves them
                        // unchanged.
                        if (ObtenerUltimoDepositoVenta(ref lcUltimoDepositoVenta, ref ltFechaDepVenta))
                        {
                            lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET VENTA = 0"
                                  + ", NUM_DEPO = " + DB.SQLString(lcUltimoDepositoVenta.TrimEnd()) + " "
                                  + ", FEC_DEPO =  " + DB.SQLString(ltFechaDepVenta) + " "
                                  + ", CODEMP = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", CLIENTE= "
                                  + DB.SQLString(_oDocLin._Cliente.ToString().Trim()) + ", NOMBRE= "
                                  + DB.SQLString(loDatosCliente._Nombre.ToString().Trim())
                                  + ", ACCESO= " + DB.SQLString("N") + " "
                                  + "WHERE CODIGO = " + DB.SQLString(_Serie);
                        }
                        else
                        {
                            // When no earlier deposit is found, the method throws rather than
                            // returning an empty statement.
                            throw new NotSupportedException();
                        }
                        break;
                    }
                case eOperacionesCompras.DEPOVEN_Cancelar_Traspaso_ToAlbaran:

                    // Puts the row back into deposit and clears the sale columns. Unlike the other
                    // cases, tcNumero is written as given, with no padding or letter.
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET "
                         + "NUM_DEPO = " + DB.SQLString(tcNumero) + " "
                         + ", FEC_DEPO = "
                         + DB.SQLString(_oDocLin._Fecha) + " , NUM_VENT = '', FEC_VENT = null, "
                         + "LINIA = " + DB.SQLString(tcLinea) + " "
                         + ", CODEMP = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim())
                         + "WHERE CODIGO = " + DB.SQLString(_Serie);

                    break;


                case eOperacionesCompras.Cambiar_Documento:

                    // Changes only the document reference and company. It matches the row by
                    // tcSerie rather than _Serie, so it can target a serial other than the current
                    // one.
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO") + " SET NUM_VENT = "
                          + DB.SQLString(tcNumero.ToString().TrimEnd().PadLeft(10) + tcLetra.ToString().Trim()) + " , CODEMP = "
                          + DB.SQLString(tcEmpresa.ToString().Trim())
                          + "WHERE CODIGO = " + DB.SQLString(tcSerie);

                    break;

                case eOperacionesCompras.PRESUVE_Baja:

                    // Clears the quote reference, letter and date, and resets LINIA to 0.
                    lcSql = "UPDATE " + DB.SQLDatabase("COMUNES", "MODELO")
                        + " SET PRESUVEN='',LETRA='',FEC_PRESUV=null,LINIA=0 "
                        + " WHERE CODIGO=" + DB.SQLString(_Serie) + " ";
                    break;

                case eOperacionesCompras.PRESUVE_Delete:

                    // The only case that removes the row instead of updating it.
                    lcSql = "DELETE FROM " + DB.SQLDatabase("COMUNES", "MODELO") + " WHERE codigo=" + DB.SQLString(_Serie);
                    break;

            }
            return lcSql.__ToConcatenableQuery();
        }

    }
}
