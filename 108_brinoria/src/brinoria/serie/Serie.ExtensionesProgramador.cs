/*
 * Builds, without running it, the SQL text that keeps the GESTION INICIALSER row for the current
 * serial number in step with its document line. Each statement finds its row by the same five
 * keys, EMPRESA, ALMACEN, FECHA, LINEA and SERIE, taken from the shared _oDocLin and _Serie. The
 * operation enum picks one of three actions: delete the row, write the BAJA flag with an
 * insert-or-update, or set only NUMERO. Every branch ends the text with a newline.
 */
namespace brinoria.serie
{
	using System;
	using System.Windows.Forms;
	using Microsoft.VisualBasic;
	using Microsoft.VisualBasic.CompilerServices;
	using brinoria.db;
	using brinoria.empresa;
	using brinoria.ewbase;
	using brinoria.reports;
    using CallaBex.S50.WebView;
    using Microsoft.Web.WebView2.Core;
    using Microsoft.Web.WebView2.WinForms;
    using System.Drawing.Drawing2D;
	public partial class Serie : ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos

    {
		/// <summary>
		/// tcPosicionLista is a NUMERO value from the caller. When it is blank, the fragment from
		/// ObtenerQuery_Numero_StockInicial is used instead. The Borrar branch ignores it.
		/// </summary>
		protected internal virtual string ObtenerQueryStockInicial( eOperacionesInicialSer teOperacion, string tcPosicionLista = "")
        {
            string lcQuery = string.Empty;

            switch (teOperacion)
            {
                case eOperacionesInicialSer.Borrar:
                    {
                        // Deletes only the row that matches all five keys. ARTICULO and MODELO
                        // play no part in finding it.
                        lcQuery = "DELETE FROM " + DB.SQLDatabase("GESTION","INICIALSER") + "  WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALMACEN  = " + DB.SQLString(( _oDocLin._Almacen), 0) + " AND FECHA  = "
                                              + DB.SQLString(( _oDocLin._Fecha), 0) + " AND LINEA = " +  DB.SQLString(( _oDocLin._LineaReal), 0) + " AND SERIE = " + DB.SQLString((_Serie), 0);
                        break;
                    }
                case  eOperacionesInicialSer.InsertarAlta:
                case eOperacionesInicialSer.InsertarBaja:
                case eOperacionesInicialSer.RegularizarAlta:
                case eOperacionesInicialSer.RegularizarBaja:
                    {
                        // Alta operations store the false flag and Baja operations store the true
                        // flag. Insertar and Regularizar give the same SQL here, so only the Alta
                        // or Baja side changes the result.
                        var lcBaja = DB.SQLFalse();
                        if (teOperacion == eOperacionesInicialSer.InsertarBaja || teOperacion == eOperacionesInicialSer.RegularizarBaja)
                            lcBaja = DB.SQLTrue();


                        // A whitespace-only position counts as blank. A non-blank value is passed
                        // through DB.SQLString, while the computed fragment is inserted as it is.
                        if (string.IsNullOrWhiteSpace(tcPosicionLista))
                            tcPosicionLista = ObtenerQuery_Numero_StockInicial();
                        else
                            tcPosicionLista = DB.SQLString(tcPosicionLista, 0);
                        var lcEsDeposito = ObtenerQuery_EsUnDeposito();

                        string lcArticulo;
                        // The document line's article wins. _Articulo is used only when the line's
                        // article is blank.
                        if (!string.IsNullOrWhiteSpace(_oDocLin._Articulo))
                            lcArticulo = _oDocLin._Articulo.ToString().Trim();
                        else
                            lcArticulo = _Articulo;

                        string[] laCampos = new string[] { "EMPRESA", "ALMACEN", "FECHA", "LINEA", "SERIE" };
                        object[] laValores = new object[] { _oDocLin._Empresa.ToString().Trim(), _oDocLin._Almacen, _oDocLin._Fecha, _oDocLin._LineaReal, _Serie };

                        // This is the only database read in the method, and it runs while the text
                        // is being built. It reads SERIE by the five keys, and a blank result
                        // means no row exists, which leads to an INSERT. If the row is created or
                        // removed before the returned text runs, the choice made here can be out
                        // of date.
                        if (string.IsNullOrWhiteSpace(DB.SQLValor("INICIALSER", laCampos, laValores, "SERIE", "GESTION").ToString()))
                        {
                            lcQuery = "INSERT INTO " + DB.SQLDatabase("GESTION","INICIALSER") + "  (EMPRESA,ALMACEN, FECHA, ARTICULO,LINEA,SERIE,MODELO, BAJA, DEPOSITO, NUMERO) " + Environment.NewLine +
                                 "Values(" + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", "
                                           + DB.SQLString(_oDocLin._Almacen) + ", "
                                           + DB.SQLString(_oDocLin._Fecha) + ", "
                                           + DB.SQLString(lcArticulo, 0)
                                           + ", "  + DB.SQLString(_oDocLin._LineaReal) + ", "
                                           + DB.SQLString(_Serie, 0) + ", "
                                           + DB.SQLString(_Modelo, 0) + ", "
                                           + lcBaja + ", "
                                           + lcEsDeposito + ", "
                                           + tcPosicionLista + ")";
                        }
                        else
                        {
                            // If the row already exists, only BAJA and MODIFIED change. ARTICULO,
                            // MODELO, DEPOSITO and NUMERO keep their stored values, so the
                            // position argument has no effect on this path.
                            lcQuery = " UPDATE " + DB.SQLDatabase("GESTION","INICIALSER") + Environment.NewLine +
                                 " SET BAJA = " + lcBaja + ", MODIFIED = " + DB.SQLString(DateTime.Now) + " " + Environment.NewLine +
                                 " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALMACEN  = " + DB.SQLString(_oDocLin._Almacen) + " AND FECHA  = "
                                                  + DB.SQLString(_oDocLin._Fecha) + " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) + " AND SERIE = " + DB.SQLString(_Serie, 0);
                        }

                        break;
                    }
                case  eOperacionesInicialSer.Actualizar:
                    {
                        if (string.IsNullOrWhiteSpace(tcPosicionLista))
                            tcPosicionLista = ObtenerQuery_Numero_StockInicial();
                        else
                            tcPosicionLista = DB.SQLString(tcPosicionLista, 0);
                        // Actualizar only renumbers the row. It does not check that the row
                        // exists, so with no matching row the UPDATE changes nothing.
                        lcQuery = "UPDATE " + DB.SQLDatabase("GESTION","INICIALSER") + "  " + Environment.NewLine +
                             "SET NUMERO = " + tcPosicionLista + " " + Environment.NewLine +
                             "WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + " AND ALMACEN  = " + DB.SQLString(_oDocLin._Almacen) + " AND FECHA  = "
                                              + DB.SQLString(_oDocLin._Fecha) + " AND LINEA = " + DB.SQLString(_oDocLin._LineaReal) + " AND SERIE = " + DB.SQLString(_Serie, 0);

                        break;
                    }
                // Any other enum value gives an empty query. It still goes through
                // __ToConcatenableQuery and still gets the trailing newline.
                default:
                        lcQuery = "";
                        break;
            }
            return lcQuery.__ToConcatenableQuery() + Environment.NewLine;
        }
    }
}
