/*
 * Builds one SQL batch that copies serial rows from SERSER into VENSER for the target line, then
 * runs it with a single DB.SQLExec call. The statements from ObtenerQueryCompras and
 * ObtenerQueryHisserie come first, followed by an INSERT...SELECT.
 */
using System;
using System.Windows;
using brinoria;
using brinoria.db;

using brinoria.serie;
using brinoria.docventatpv;
using System.Data.SqlClient;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        public Boolean _Traspasar_Serie_AAlbarán(ServiceMateriales.Linia fromLinea, obveVanLinTPV toLinea = null)
        {
            string oSerieClass;


            // A supplied toLinea replaces _oDocLin, which provides the target number, line and
            // letter used below.
            if (toLinea != null)
            {
                this._oDocLin = toLinea;
                
            }

            oSerieClass = string.Empty;
            oSerieClass += ObtenerQueryCompras(eOperacionesCompras.SERVICE_Traspaso_ToAlbaran);

            oSerieClass += ObtenerQueryHisserie(eOperacionesHisserie.SERVICE_Traspaso_ToAlbaran, "", "", 0, "", "", false);

            oSerieClass += "INSERT INTO " + DB.SQLDatabase("GESTION", "VENSER") + "  (EMPRESA, ALBARAN,ARTICULO,LINEA,SERIE,VISTA,NUMERO,MODELO,LETRA,UBICA,LOTE,FECHALOG) Select EMPRESA,";
            // The number is right-aligned to width 10, so "123" gets seven leading spaces.
            oSerieClass += DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", ";
            oSerieClass += "ARTICULO,";
            oSerieClass += DB.SQLString(this._oDocLin._Linea) + ", ";
            oSerieClass += "SERIE,VISTA,NUMERO,MODELO,";

            oSerieClass += DB.SQLString(this._oDocLin._Letra.ToString().Trim()) + ", ";
            oSerieClass += "UBICA,LOTE,FECHALOG ";
            oSerieClass += " FROM " + DB.SQLDatabase("SERVICES", "SERSER") + " SER ";
            oSerieClass += "WHERE ";
            // Rows are matched on this object's serial plus the source line's number and letter.
            oSerieClass += " SER.SERIE = " + DB.SQLString(base._Serie, 0, ' ', false);
            oSerieClass += " AND ";
            oSerieClass += " SER.ALBARAN = " + DB.SQLString(fromLinea._Numero, 0, ' ', false);
            oSerieClass += " AND ";
            oSerieClass += " SER.LETRA = " + DB.SQLString(fromLinea._Letra, 0, ' ', false);

            // Returns DB.SQLExec's result for the whole batch.
            return DB.SQLExec(oSerieClass);

        }



    }
}
