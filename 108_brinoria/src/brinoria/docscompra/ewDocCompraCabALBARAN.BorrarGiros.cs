/*
 * Deletes the alb_fpa2 rows in the gestion database that belong to this albaran's referenced
 * document and supplier, and reports the outcome.
 */
using System;
using brinoria.docscompra;
using brinoria.db;
using CallaBex.SII.Interfaces;
using System.Linq;
using brinoria.empresa;
using brinoria.interficies;
using static brinoria.docscompra.DocsCompra;
namespace brinoria.docscompra
{
    public partial class ewDocCompraCabALBARAN : ewDocCompraCab, IMarcaFacturable
    {
        protected internal bool _Borrar_Giros()
        {
            // Starts true, so a call with nothing to delete counts as success.
            bool borrado = true;
            // The delete runs only when both the reference number and the supplier are non-blank.
            if (!String.IsNullOrWhiteSpace(_oDocumentoRef._Numero) && !string.IsNullOrWhiteSpace(this._Proveedor))
            {
                // The company and number come from the referenced document, while the supplier
                // comes from this one; the result is what DB.SQLExec returns.
                borrado =  DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "alb_fpa2") + " where empresa=" +
                                DB.SQLString(_oDocumentoRef._Empresa) + " " +
                                "and numero=" +
                                DB.SQLString(_oDocumentoRef._Numero) + " " +
                                "and proveedor =" +
                                DB.SQLString(this._Proveedor, 0, ' ', false));                             
            }
            return borrado;
        }
    }
}
