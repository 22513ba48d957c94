/*
 * Saves the cash-customer details held by ewDatosContado into the CONTADO table for the referenced
 * sales document. _Save first chooses the document number, letter and type, then reads any
 * existing row with those keys and issues either an UPDATE or an INSERT. After a successful write
 * it updates the header's modified time, sets _lHayDatosContado and calls EstadoDatosContado.
 */
using System.Data;
using brinoria.db;
using CallaBex.ERP.SEPA;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.interficies;
using CallaBex.S50.WebView;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class ewDatosContado : ISageReportsFilterProvider
        {
            public bool _Save()
            {
                DataTable oTbl = new DataTable();
                string sSQL = "";

                // A blank name means there is nothing to save, so the method returns false without
                // touching the database.
                if (string.IsNullOrWhiteSpace(_Nombre))
                    return false;

                string Numero = _oDocVentaRef._Numero;
                string Letra = _oDocVentaRef._Letra;
                int Tipo = _TipoDoc;
                // For an Albaran the delivery-note number and letter are used instead. When both
                // are filled in, the row is keyed as a Factura; otherwise Tipo stays Albaran.
                if (Tipo == (int)ETipoDoc.Albaran)
                {
                    Numero = _oDocVentaRef._NumeroAlb;
                    Letra = _oDocVentaRef._LetraAlb;
                    if (!string.IsNullOrWhiteSpace(Numero) && !string.IsNullOrWhiteSpace(Letra))
                        Tipo = (int)ETipoDoc.Factura;
                }
                // With no _Ejercicio the default CONTADO table is used; otherwise the one for that
                // exercise is used.
                sSQL = "SELECT * FROM " + (string.IsNullOrWhiteSpace(_Ejercicio) ? DB.SQLDatabase("CONTADO") : DB.SQLDatabase(_Ejercicio, "CONTADO")) + " WHERE empresa = " + DB.SQLString(_oDocVentaRef._Empresa) + " " +
                       "AND numero = " + DB.SQLString(Numero, 10, ' ', true) + " " +
                       "AND letra = " + DB.SQLString(Letra) + " " +
                       "AND tipo = " + DB.SQLString(Tipo);

                // If the lookup query fails, false is returned before any write is attempted.
                if (!DB.SQLExec(sSQL, ref oTbl))
                    return false;

                // An existing row with the same empresa, numero, letra and tipo is updated in
                // place and gets a new modified time; otherwise a new row is inserted.
                if (oTbl.Rows.Count > 0)
                {
                    sSQL = "UPDATE " + (string.IsNullOrWhiteSpace(_Ejercicio) ? DB.SQLDatabase("CONTADO") : DB.SQLDatabase(_Ejercicio, "CONTADO")) + " SET nombre = " + DB.SQLString(_Nombre) + ", direccion = " + DB.SQLString(_Direccion) + ", codpost = " + DB.SQLString(_CodPost) + ", poblacion = " + DB.SQLString(_Poblacion) + ", provincia = " + DB.SQLString(_Provincia) +
                        ", pais = " + DB.SQLString(_Pais) + ", cif = " + DB.SQLString(_Cif) + ", telefono = " + DB.SQLString(_Telefono) + ", email = " + DB.SQLString(_Email) + ", modified = " + DB.SQLString(System.DateTime.Now) +
                        " WHERE empresa = " + DB.SQLString(_oDocVentaRef._Empresa) + " " +
                        "AND numero = " + DB.SQLString(Numero) + " " +
                        "AND letra = " + DB.SQLString(Letra) + " " +
                        "AND tipo = " + DB.SQLString(Tipo);
                }
                else
                {
                    // The INSERT does not set the modified column.
                    sSQL = "INSERT INTO " + (string.IsNullOrWhiteSpace(_Ejercicio) ? DB.SQLDatabase("CONTADO") : DB.SQLDatabase(_Ejercicio, "CONTADO")) + "(empresa,numero,letra,tipo,nombre,direccion,codpost,poblacion,provincia,pais,cif,telefono,email) " +
                        "VALUES(" + DB.SQLString(_oDocVentaRef._Empresa) + ", " + DB.SQLString(Numero) + ", " + DB.SQLString(Letra) + ", " + DB.SQLString(Tipo) + ", " + DB.SQLString(_Nombre) + ", " + DB.SQLString(_Direccion) + ", " + DB.SQLString(_CodPost) + ", " + DB.SQLString(_Poblacion) +
                        ", " + DB.SQLString(_Provincia) + ", " + DB.SQLString(_Pais) + ", " + DB.SQLString(_Cif) + ", " + DB.SQLString(_Telefono) + ", " + DB.SQLString(_Email) + ") ";
                }
                oTbl = null;

                if (!DB.SQLExec(sSQL))
                    return false;

                // The header's modified time is changed only for references that are not
                // DocumentoBase.
                if (_oDocVentaRef != null && !(_oDocVentaRef is DocumentoBase))
                {
                    _oDocVentaRef._Cabecera._Modified = System.DateTime.Now;
                }


                // The flag and the status refresh run only after the write has succeeded.
                _lHayDatosContado = true;
                EstadoDatosContado();
                return true;
            }
        }
    }
}
