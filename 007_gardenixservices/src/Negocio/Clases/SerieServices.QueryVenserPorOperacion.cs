/*
 * Builds the SQL text that inserts, deletes or renumbers a row of the SERSER table in the SERVICES
 * database for the current document line, with the statement chosen by the requested operation.
 * Each row is keyed by the line's company, its padded document number, its absolute line number
 * and this object's serial, plus LETRA when the line exposes that property. The finished text goes
 * through __ToConcatenableQuery before it is returned.
 */
using System;
using brinoria.serie;
using brinoria.db;
using brinoria.docsven;
using System.Reflection;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices: brinoria.serie.Serie
    {
        protected override string ObtenerQueryVenser(eOperacionesVenser teOperacion, string tcPosicionLista = "")
        {
            //Provisionalmente apanio la letra.
            string lcRetorno = string.Empty;
            string lcLetra;
            bool lbLetraServiciosLogica;

            // The reflection check runs first, so _Letra is read only when the line's runtime type
            // declares a public property of that name; otherwise the letter is empty.
            lcLetra = (string)(_oDocLin.GetType().GetProperty("_Letra") != null && _oDocLin._Letra != null ? _oDocLin._Letra : "");

            // This uses the same test as the letter, kept as a flag so that deletes and updates
            // filter by LETRA only when the property exists and is not null. An empty letter still
            // counts.
            lbLetraServiciosLogica = (bool)(_oDocLin.GetType().GetProperty("_Letra") != null && _oDocLin._Letra != null);

            switch (teOperacion)
            {
                case eOperacionesVenser.Insertar:
                    // A blank position takes the unquoted expression from
                    // ObtenerQuery_Numero_Venser, while a given one such as "5" is inserted as a
                    // quoted string literal.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                        tcPosicionLista = ObtenerQuery_Numero_Venser();
                    else
                        tcPosicionLista = DB.SQLString(tcPosicionLista);

                    // Lines of type obveVanLinFRA are saved before the insert text is built.
                    if (_oDocLin is obveVanLinFRA)
                        _oDocLin._Save();

                    // When the line has a blank article, this serial's own _Articulo is used
                    // instead.
                    string lcArticulo = (string)(string.IsNullOrWhiteSpace(_oDocLin._Articulo) ? this._Articulo : _oDocLin._Articulo.ToString().Trim());

                    // ALBARAN is trimmed at the end and left-padded to 10 characters, so "123"
                    // becomes seven spaces followed by "123". LINEA uses the absolute value, so -3
                    // and 3 address the same row. All three statements must format these columns
                    // identically to match the same rows.
                    lcRetorno =
                      "INSERT INTO " + DB.SQLDatabase("SERVICES", "SERSER") + "  " +
                           "(EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO,LETRA,MODELO) " +
                     "Values(" + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", " +
                                DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", " +
                                DB.SQLString(lcArticulo) + ", " +
                                DB.SQLString(Math.Abs(_oDocLin._LineaReal)) + ", " +
                                DB.SQLString(this._Serie) + ", " +
                                tcPosicionLista + ", " +
                                DB.SQLString(lcLetra.ToString().Trim()) + ", " +
                                (_Modelo ? DB.SQLTrue() : DB.SQLFalse()) + ")";
                    break;

                case eOperacionesVenser.Borrar:
                    lcRetorno =
                      "DELETE FROM " + DB.SQLDatabase("SERVICES", "SERSER") + "  " +
                     "WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                     " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                     " AND LINEA = " + DB.SQLString(Math.Abs(_oDocLin._LineaReal));
                    if (lbLetraServiciosLogica)
                        lcRetorno = lcRetorno + " AND LETRA = " + DB.SQLString(_oDocLin._Letra.ToString().Trim());
                    lcRetorno = lcRetorno + " AND SERIE = " + DB.SQLString(this._Serie);
                    // The MODELO filter is added only when _Modelo is true, so a false value
                    // deletes rows with either MODELO value.
                    if (_Modelo == true)
                        lcRetorno = lcRetorno + " AND MODELO = " + DB.SQLTrue();
                    break;

                case eOperacionesVenser.Actualizar:
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                        tcPosicionLista = ObtenerQuery_Numero_Venser();
                    else
                        tcPosicionLista = DB.SQLString(tcPosicionLista);

                    lcRetorno =
                       "UPDATE " + DB.SQLDatabase("SERVICES", "SERSER") + "  " +
                          "SET NUMERO = " + tcPosicionLista +
                     " WHERE EMPRESA = " + DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                     " AND ALBARAN = " + DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                     " AND LINEA = " + DB.SQLString(Math.Abs(_oDocLin._LineaReal)) +
                     " AND SERIE = " + DB.SQLString(this._Serie);
                    if (lbLetraServiciosLogica)
                        lcRetorno = lcRetorno + " AND LETRA = " + DB.SQLString(_oDocLin._Letra.ToString().Trim());
                    // Unlike the delete, the update always filters on MODELO, matching true or
                    // false.
                    lcRetorno = lcRetorno + " AND MODELO = " + (_Modelo ? DB.SQLTrue() : DB.SQLFalse());

                    break;

                default:
                    // An unknown operation yields empty text.
                    lcRetorno = "";
                    break;
            }
            return lcRetorno.__ToConcatenableQuery();
        }


    }
}
