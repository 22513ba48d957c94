/*
 * Sets up the shared entry-handling base for delivery notes by pointing it at the ENTREGAS table
 * and the C_ALBVEN header. When the wc_cajatpv global is set, "tickets/" is added to the title and
 * the posting text. Deletion removes ENTREGAS rows matched by company, number, letter and line.
 * After a successful base delete, it may clear the header's invoice and save the document again.
 */
using brinoria.db;
using brinoria.functions;
using System.Data;
using ew = brinoria;

namespace brinoria.docventatpv
{
    public class EntregaAlbaran : brinoria.docsven.EntregaBase
    {
        public EntregaAlbaran()
        {
            Constructor_Privado();
        }

        public EntregaAlbaran(DataRow tdrEntregas)
            : base(tdrEntregas)
        {
            Constructor_Privado();
        }

        private void Constructor_Privado()
        {
            string s_tickets = string.Empty;
            // Only a non-blank value adds the prefix, so the title reads "Ver entregas de
            // tickets/albaranes de venta".
            if (!string.IsNullOrWhiteSpace(ew.global.EW_GLOBAL._GetVariable("wc_cajatpv").ToString()))
            {
                s_tickets = "tickets/";
            }
            this._nTipo = 2;
            this._Titulo = "Ver entregas de " + s_tickets + "albaranes de venta";
            this._Tabla = "ENTREGAS";
            this._CampoNumero = "albaran";
            this._Texto_Asiento = "Entrega a cuenta " + s_tickets + " albaranes de venta.";
            this._Tabla_Cabecera = "C_ALBVEN";
        }

        protected override bool _DeleteEntregas()
        {
            DataTable tableEntregas = new DataTable();
            bool s_bDeleteOK;

            // The result comes from DB.SQLExec; the table is only its ref argument and is disposed
            // right after.
            s_bDeleteOK = DB.SQLExec(
                "DELETE FROM " +
                DB.SQLDatabase("GESTION", "ENTREGAS") +
                " WHERE empresa = " + DB.SQLString(this._cEmpresa) +
                " AND albaran = " + DB.SQLString(this._Numero) +
                " AND letra = " + DB.SQLString(this._Letra) +
                " AND linea = " + DB.SQLString(this._Linea) + " ",
                ref tableEntregas
            );

            FUNCTIONS._DisposeDatatable(ref tableEntregas);

            return s_bDeleteOK;
        }

        public override bool _Delete()
        {
            bool s_bEliminado = base._Delete();

            // Only for type 1 documents whose total now exceeds the remaining entries, for example
            // a total of 100 with entries of 60.
            if (s_bEliminado && this._Documento._Cabecera._Tipo_Doc == 1 && this._Documento._Pie._TotalDocumento > this._Documento._TotalEntregas() && !string.IsNullOrEmpty(this._Documento._Cabecera._Factura))
            {
                this._Documento._Cabecera._Factura = "";
                this._Documento._Save();
            }

            return s_bEliminado;
        }

    }
}
