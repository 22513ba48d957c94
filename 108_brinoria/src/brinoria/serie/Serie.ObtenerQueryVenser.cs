/*
 * Builds the SQL text to insert, delete or update one serial-number row in the GESTION VENSER
 * table for the current document line `_oDocLin`. It also uses this object's `_Serie` and
 * `_Modelo`. All three statements find the row with the same key values from the line, normalised
 * the same way each time: company and letter are trimmed, and the document number is right-aligned
 * to ten characters. The chosen statement goes through `__ToConcatenableQuery` before it is
 * returned.
 */
using System;
using System.Runtime.CompilerServices;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docsven;
using System.Data.SqlClient;
using CallaBex.Onboarding.Interfaces;

namespace brinoria.serie
{   
    public partial class Serie : ewMante, IOperacionesExtendidas, IArticulosExtendidos
    {
        /// <summary>
        /// Any operation other than the three handled leaves the text empty, and that empty string
        /// still goes through `__ToConcatenableQuery`. A non-blank `tcPosicionLista` becomes the
        /// NUMERO value.
        /// </summary>
        protected virtual string ObtenerQueryVenser(eOperacionesVenser teOperacion,
                string tcPosicionLista = "")
        {
            string lcQuery = string.Empty;
            switch (teOperacion)
            {
                case eOperacionesVenser.Insertar:
                    // A blank position is replaced by the text from `ObtenerQuery_Numero_Venser`
                    // and placed unquoted. A supplied value goes through `DB.SQLString` instead.
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    { tcPosicionLista = this.ObtenerQuery_Numero_Venser(); }
                    else { tcPosicionLista = DB.SQLString(tcPosicionLista); }
                    // Only an `obveVanLinFRA` line is saved before its values are read into the
                    // insert. Other line types are used as they are.
                    if (this._oDocLin is obveVanLinFRA)
                    {
                        this._oDocLin._Save();
                    }

                    // ALBARAN is trimmed at the end, then padded on the left to width 10. For
                    // example, "123 " becomes "123", then seven spaces plus "123". ARTICULO falls
                    // back to this object's `_Articulo` when the line's own article is blank.
                    lcQuery = ("INSERT INTO " + DB.SQLDatabase("GESTION", "VENSER") +
                                "  (EMPRESA,ALBARAN,ARTICULO,LINEA,SERIE,NUMERO,LETRA,MODELO) " +
                                "Values(" +
                                DB.SQLString(_oDocLin._Empresa.ToString().Trim()) + ", " +
                                DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) + ", " +
                                DB.SQLString(string.IsNullOrWhiteSpace(_oDocLin._Articulo) ? _Articulo : _oDocLin._Articulo.ToString().Trim()) + ", " +
                                DB.SQLString(_oDocLin._LineaReal) + ", " +
                                DB.SQLString(_Serie) + ", " +
                                tcPosicionLista + ", " +
                                DB.SQLString(_oDocLin._Letra.ToString().Trim())+ ", " +
                                (_Modelo ? DB.SQLTrue() : DB.SQLFalse()) +
                                ")");
                    break;

                case eOperacionesVenser.Borrar:
                    lcQuery = ("DELETE FROM " + DB.SQLDatabase("GESTION", "VENSER") +
                                "  WHERE EMPRESA = " +
                                DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                " AND ALBARAN = " +
                                DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                " AND LINEA = " +
                                DB.SQLString(_oDocLin._LineaReal) +
                                " AND LETRA = " +
                                DB.SQLString(_oDocLin._Letra.ToString().Trim()) +
                                " AND SERIE = " +
                                DB.SQLString(_Serie));
                    // Without `_Modelo`, no MODELO condition is added, so the delete matches rows
                    // with any MODELO value. With it, only rows marked as model are removed.
                    if (_Modelo)
                    {
                        lcQuery += " AND MODELO = " + DB.SQLTrue();
                    }
                    break;

                case eOperacionesVenser.Actualizar:
                    if (string.IsNullOrWhiteSpace(tcPosicionLista))
                    { tcPosicionLista = this.ObtenerQuery_Numero_Venser(); }
                    else
                    { tcPosicionLista = DB.SQLString(tcPosicionLista); }
                    // Unlike the delete, the update always filters on MODELO, matching it to true
                    // or false from `_Modelo`.
                    lcQuery = ("UPDATE " + DB.SQLDatabase("GESTION", "VENSER") + 
                                "  SET NUMERO = " + tcPosicionLista + 
                                " WHERE EMPRESA = " +
                                DB.SQLString(_oDocLin._Empresa.ToString().Trim()) +
                                " AND ALBARAN = " +
                                DB.SQLString(_oDocLin._Numero.ToString().TrimEnd().PadLeft(10)) +
                                " AND LINEA = " +
                                DB.SQLString(_oDocLin._LineaReal) +
                                " AND SERIE = " +
                                DB.SQLString(_Serie)+
                                " AND LETRA = " +
                                DB.SQLString(_oDocLin._Letra.ToString().Trim()) +
                                " AND MODELO = " +
                                (_Modelo ? DB.SQLTrue() : DB.SQLFalse()));

                    break;

                default:
                    break;
            }
            return lcQuery.__ToConcatenableQuery();
        }
    }
}
