/*
 * Builds the SQL text that keeps the GESTION COMSER table in step with a document line's serial:
 * inserting a purchase or credit row, deleting it, renumbering it, replacing its serial or moving
 * it to another provider. It reads the company, document number, real line number and provider
 * from _oDocLin and the current serial from _Serie, so both must be set before the call. Every
 * statement except the insert finds its row by company, the document number padded to ten
 * characters, line and serial. The method only returns the text; running it is left to the caller.
 */
namespace brinoria.serie
{
    using brinoria;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.lote;
    using System;
    using System.Windows.Forms;

    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Devuelve la consulta sobre la tabla COMSER según la operación indicada
        /// (insertar compra o abono, borrar, actualizar el número, sustituir la serie o modificar el proveedor)
        /// </summary>
        /// <param name="teOperacion">Operación a realizar</param>
        /// <param name="tcPosicionLista">Número o serie a utilizar en la consulta</param>
        /// <returns></returns>
        protected internal virtual String ObtenerQueryComser(eOperacionesComser teOperacion, String tcPosicionLista = "")
        {
            string lcRetorno = String.Empty;

            switch (teOperacion)
            {
                case eOperacionesComser.InsertarAbono:
                case eOperacionesComser.InsertarCompra:

                    // The same insert serves both cases; this flag is what goes into the COMPRA
                    // column.
                    Boolean lbInsertarCompra = (teOperacion == eOperacionesComser.InsertarCompra);

                    // A blank position means the number comes from ObtenerQuery_Numero_Comser,
                    // whose result goes into the statement unquoted. A given value is quoted as a
                    // literal instead.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Comser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }

                    // Prefers the article on the document line and falls back to this object's own
                    // article when the line's is blank.
                    String lcArticulo = !string.IsNullOrWhiteSpace(this._oDocLin._Articulo) ? this._oDocLin._Articulo.ToString().Trim() : this._Articulo;

                    lcRetorno = $"INSERT INTO {DB.SQLDatabase("GESTION", "COMSER")}  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO,PROVEEDOR,COMPRA) Values({DB.SQLString(this._oDocLin._Empresa.ToString().Trim())}, ";
                    // The document number is right-trimmed and then left-padded to ten characters,
                    // so "123" becomes seven spaces followed by "123".
                    lcRetorno = $"{lcRetorno}{DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10))}, {DB.SQLString(lcArticulo)}, {DB.SQLString(this._oDocLin._LineaReal)}, ";
                    lcRetorno = $"{lcRetorno}{DB.SQLString(this._Serie)}, {tcPosicionLista}, {DB.SQLString(this._oDocLin._Proveedor.ToString().Trim())}, {DB.SQLString(lbInsertarCompra)})";
                    break;

                case eOperacionesComser.Borrar:
                    lcRetorno = "DELETE FROM " + DB.SQLDatabase("GESTION", "COMSER") + "  WHERE EMPRESA = " + DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) +
                                " AND PROVEEDOR = " + DB.SQLString(this._oDocLin._Proveedor) +
                                " AND ALBARAN = " + DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " + DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + DB.SQLString(this._Serie);

                    break;

                case eOperacionesComser.Actualizar:

                    // Same rule as for inserts: a blank position takes
                    // ObtenerQuery_Numero_Comser's expression, and anything else is quoted.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    {
                        tcPosicionLista = ObtenerQuery_Numero_Comser();
                    }
                    else
                    {
                        tcPosicionLista = DB.SQLString(tcPosicionLista);
                    }

                    lcRetorno = $"UPDATE {DB.SQLDatabase("GESTION", "COMSER")}  SET NUMERO = {tcPosicionLista} WHERE EMPRESA = {DB.SQLString(this._oDocLin._Empresa.ToString().Trim())} AND ";
                    lcRetorno = $"{lcRetorno}ALBARAN = {DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10))} AND LINEA = {DB.SQLString(this._oDocLin._LineaReal)} ";
                    lcRetorno = $"{lcRetorno}AND SERIE = {DB.SQLString(this._Serie)} AND PROVEEDOR = {DB.SQLString(this._oDocLin._Proveedor.ToString().Trim())}";
                    break;

                case eOperacionesComser.Sustitucion_serie:
                case eOperacionesComser.Sustitucion_serie_Abono_Compra:
                    // Here tcPosicionLista is the new serial and is always quoted, even when
                    // blank. The WHERE clause matches the old serial still held in _Serie.
                    lcRetorno = $"UPDATE {DB.SQLDatabase("GESTION", "COMSER")}  SET SERIE = {DB.SQLString(tcPosicionLista)} WHERE EMPRESA = {DB.SQLString(this._oDocLin._Empresa.ToString().Trim())} AND ";
                    lcRetorno = $"{lcRetorno}ALBARAN = {DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10))} AND LINEA = {DB.SQLString(this._oDocLin._LineaReal)} ";
                    lcRetorno = $"{lcRetorno}AND SERIE = {DB.SQLString(this._Serie)} AND PROVEEDOR = {DB.SQLString(this._oDocLin._Proveedor.ToString().Trim())}";
                    break;

                case eOperacionesComser.Modificacion_Proveedor:
                    // The WHERE clause leaves out PROVEEDOR, so the row is found whatever provider
                    // it stores. That provider is then replaced with the one now on the document
                    // line.
                    lcRetorno = "UPDATE " + DB.SQLDatabase("GESTION", "COMSER") + "  SET PROVEEDOR = " + DB.SQLString(this._oDocLin._Proveedor) + " WHERE EMPRESA = " +
                                DB.SQLString(this._oDocLin._Empresa.ToString().Trim()) + " AND ALBARAN = " + DB.SQLString(this._oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + " AND LINEA = " + DB.SQLString(this._oDocLin._LineaReal) + " AND SERIE = " + DB.SQLString(this._Serie);
                    break;

                default:
                    // An operation not handled above yields an empty string, which still passes
                    // through __ToConcatenableQuery.
                    lcRetorno = "";
                    break;
            }

            return lcRetorno.__ToConcatenableQuery();
        }

    }

}
