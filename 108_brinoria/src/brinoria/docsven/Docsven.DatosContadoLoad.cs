/*
 * Loads the cash-sale customer details of a sales document from the CONTADO table into this
 * object's properties. For an invoice, it first finds the delivery note linked to it in C_ALBVEN
 * and reads CONTADO using that note's number, letter and type instead. The CONTADO query runs
 * against the database of _Ejercicio when that is set. The method returns false when the CONTADO
 * query reports failure and true otherwise, whether or not a row was found.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using Unity;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven {
    public partial class Docsven
    {
        public partial class ewDatosContado : ISageReportsFilterProvider
        {
            public bool _Load()
            {
                DataTable dt = new DataTable();
                Inicializar_Propiedades();
                // These keys start as the document's own and are replaced only when an invoice has
                // a linked delivery note.
                string sNumero = this._oDocVentaRef._Numero;
                string sLetra = this._oDocVentaRef._Letra;
                int iTipoDoc = this._TipoDoc;

                #region Se coge el albarán que tenga la factura
                if (iTipoDoc == ((int)TIPODOCUMENTOS.TIPODOCUMENTOS_FACTURAVENTA))
                {
                    // When wl_serfact is true, the FACTURA column is matched against number and
                    // letter joined, so the letter is appended; otherwise only the number is
                    // compared.
                    bool bSerfact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
                    string sQuery = "Select Numero, Letra " +
                                " From " + DB.SQLDatabase("C_ALBVEN") +
                                " Where EMPRESA = " + DB.SQLString(this._oDocVentaRef._Empresa) + 
                                " And FACTURA = " + DB.SQLString(bSerfact? this._oDocVentaRef._Numero + this._oDocVentaRef._Letra : this._oDocVentaRef._Numero);
                    DataTable dtTabla = new DataTable();
                    DB.SQLExec(sQuery, ref dtTabla);
                    // Only the first matching delivery note is used; with no match, the invoice's
                    // own number, letter and type stay as the key.
                    if (dtTabla != null && dtTabla.Rows.Count > 0)
                    {
                        sNumero = dtTabla.Rows[0]["NUMERO"].ToString();
                        sLetra = dtTabla.Rows[0]["LETRA"].ToString();
                        iTipoDoc = (int)TIPODOCUMENTOS.TIPODOCUMENTOS_ALBARANVENTA;
                    }
                }
                #endregion

                // A null, empty or whitespace _Ejercicio reads CONTADO from the default database.
                if (!DB.SQLExec("SELECT * FROM " + (string.IsNullOrWhiteSpace(this._Ejercicio) ? 
                        DB.SQLDatabase("CONTADO") : 
                        DB.SQLDatabase(this._Ejercicio, "CONTADO"))+
                    " WHERE empresa = " + DB.SQLString(this._oDocVentaRef._Empresa) + 
                    " AND numero = " + DB.SQLString(sNumero, 10, ' ', true) +
                    " AND letra = " + DB.SQLString(sLetra, 0) + 
                    " AND tipo = " + DB.SQLString(iTipoDoc, 0), ref dt))
                        return false;

                // Only the first returned row is read.
                if (dt.Rows.Count > 0)
                {
                    this._Nombre = dt.Rows[0]["nombre"].ToString();
                    this._Direccion = dt.Rows[0]["direccion"].ToString();
                    this._CodPost = dt.Rows[0]["codpost"].ToString();
                    this._Poblacion = dt.Rows[0]["poblacion"].ToString();
                    this._Provincia = dt.Rows[0]["provincia"].ToString();
                    this._Pais = dt.Rows[0]["pais"].ToString();
                    this._Cif = dt.Rows[0]["cif"].ToString();
                    this._Telefono = dt.Rows[0]["telefono"].ToString();
                    this._Email = dt.Rows[0]["email"].ToString();
                    this._lHayDatosContado = true;
                    // The flag marks that cash data exists, and a row from DataRowLinea is kept as
                    // a copy.
                    this._drDatosCopia = DataRowLinea();
                }
                else
                {
                    // Without a row, the flag is cleared and the kept copy is dropped.
                    this._lHayDatosContado = false;
                    this._drDatosCopia = null;
                }
                dt = null;
                return true;
            }
        }
    }
}
