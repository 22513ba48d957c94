/*
 * Sets up the sales-order browser: it fixes the document type, lets the base class populate, then
 * assigns its own title, joined tables, selected columns, column titles and grouping. The work
 * flag (llObra) and the currency flag (llDivisaVenta) each append extra joins, columns and titles
 * at matching positions. Validation calls the base check only for a non-empty order with a number
 * and a client.
 */
namespace brinoria.botones
{
    using brinoria.db;
    using brinoria.docsven;
    using System;
    
    public class btBrowPedidoVenta : btBrowDocsVenta
    {
        protected internal override void _PopulateBrowser()
        {
            // Set before the base call so base population runs with the order type; the later
            // assignments overwrite the fields base may have filled.
            this._TipoDocumento = brinoria.docsven.eTipoDocumento.PedidoVenta;
            base._PopulateBrowser();
            this._Titulo = "Pedidos de venta";
            this._Tabla = "C_PEDIVE as a ";
            this._Tabla = this._Tabla + "Inner Join " + brinoria.db.DB.SQLDatabase("clientes") + " as b ON a.CLIENTE = b.CODIGO ";
            // Left join restricted to Tipo=2 rows, so orders without a matching row still appear,
            // with nulls in c.
            this._Tabla = this._Tabla + "Left Join " + brinoria.db.DB.SQLDatabase("gestion", "contado") + " as c ON a.empresa = c.empresa and a.numero = c.numero and a.letra = c.letra and c.Tipo=2 ";
            // Joins only the client's default phone row (predet true).
            this._Tabla = this._Tabla + "Left Join " + brinoria.db.DB.SQLDatabase("gestion", "contlf_cli") + " as t on b.codigo = t.cliente and t.predet=" + brinoria.db.DB.SQLTrue();
            if (this.llObra)
            {
                this._Tabla += this.lcTablaObra;
            }
            if (this.llDivisaVenta)
            {
                this._Tabla += this.lcTablMoneda;
            }
            this._Campos = "a.IMPRESO,";
            // Non-key columns are wrapped in Max because rows are grouped per order.
            this._Campos = this._Campos + "a.LETRA as SERIE, a.NUMERO as DOCUMENTO, Max(a.REFERCLI) as REFERENCIA, " + this.lcFecha + ", " + this.lcEntrega;
            this._Campos = this._Campos + ", a.TRASPASADO, a.CANCELADO";
            this._Campos = this._Campos + ", Max(a.CLIENTE) As CLIENTE, " + this.lcNombreCliente;

            // Net base after the prompt-payment percentage: TOTALPED 200 with PRONTO 5 gives 200 -
            // 10 = 190.
            String lcBase = "Max( a.TOTALPED - (a.TOTALPED * a.PRONTO / 100) )";
            
            this._Campos = this._Campos + ", Max(a.TOTALDOC) As TOTALDOC, " + lcBase + " As TOTALPED";
            if (this.llDivisaVenta)
            {
                this._Campos += this.lcCamposMoneda;
            }
            this._Campos = this._Campos + ", Max(b.email) as email, Max(" + brinoria.db.DB.SQLNvl("t.telefono", "''") + ") as TELEFONO";
            if (this.llObra)
            {
                this._Campos += this.lcCamposObra;
            }
            this._Campos += ", Max(Cast(a.observacio as char(50))) as OBSERVACIO";
            // Titles follow the same order as _Campos.
            this._Titulos_Campos = "Impreso, Serie, Documento, Referencia, Fecha, Entrega";
            this._Titulos_Campos += ", Traspasado, Cancelado";
            this._Titulos_Campos += ", Cliente, Nombre cliente";
            this._Titulos_Campos += ",Total documento, Base";
            if (this.llDivisaVenta)
            {
                this._Titulos_Campos += this.lcTitulosMoneda;
            }
            this._Titulos_Campos += ", Email, Teléfono";
            if (this.llObra)
            {
                this._Titulos_Campos += this.lcTitulosObra;
            }
            this._Titulos_Campos += ",Observaciones";
            this._GroupBy = "a.LETRA, a.NUMERO, a.CANCELADO, a.TRASPASADO, a.IMPRESO";
        }

        protected internal override bool _Validar_Documento()
        {
            bool lcResult = true;

            // A null, unnumbered, clientless or empty document skips base validation and passes as
            // true.
            if (this._Documento != null && !string.IsNullOrWhiteSpace(this._Documento._Numero) && !string.IsNullOrWhiteSpace(this._Documento._Cabecera._Cliente) && !this._Documento._Documento_Vacio())
            {
                lcResult = base._Validar_Documento();    
            }

            return lcResult;
        }
    }
}
