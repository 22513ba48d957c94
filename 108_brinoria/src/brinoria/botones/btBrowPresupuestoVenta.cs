/*
 * Sets up the sales quote browser and its validation. The document type is set before the base
 * population runs, and then the title, joined tables, columns, headings and grouping are built
 * here. Work and currency pieces are added only when the inherited llObra and llDivisaVenta flags
 * are on. Validation runs the base check only for a numbered, non-empty document with a client.
 */
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.docsven;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.botones
{
    // Browser de presupuestos de venta
    public class btBrowPresupuestoVenta : btBrowDocsVenta
    {
        // Parametros del Browser
        protected internal override void _PopulateBrowser()
        {
            _TipoDocumento = eTipoDocumento.PresupuestoVenta;
            base._PopulateBrowser();

            // Consulta Browser
            _Titulo = "Presupuestos de venta";
            _Tabla = "C_PRESUV as a ";
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("clientes") + " as b1 ON a.CLIENTE = b1.CODIGO ";
            // The second client table's code is cast to text, with the configured digit length, so
            // it can be compared with a.CLIENTE.
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("prclient") + " as b2 ON a.CLIENTE = Cast(b2.CODIGO as char(" + EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos).ToString() + ")) ";
            // Only contacts marked as the default are joined.
            _Tabla = _Tabla + "Left Join " + DB.SQLDatabase("gestion", "contlf_cli") + " as t on b1.codigo = t.cliente and t.predet=" + DB.SQLTrue();
            if (llObra) { _Tabla += lcTablaObra; }
            if (llDivisaVenta) { _Tabla += lcTablMoneda; }

            _Campos = "a.IMPRESO,";
            _Campos = _Campos + "a.LETRA as SERIE, a.NUMERO as DOCUMENTO, " + lcFecha + ", " + lcEntrega;
            _Campos += ", a.TRASPASADO, a.CANCELADO";
            // Columns outside _GroupBy are wrapped in Max. The name from prclient takes priority
            // over the one from clientes.
            _Campos += ", Max(a.CLIENTE) As CLIENTE, case when Max(b2.nombre) is null then Max(b1.NOMBRE) else Max(b2.nombre) end AS NOMBRE";
            // The base is the amount minus the PRONTO percentage, for example 200 with PRONTO 5
            // gives 200 - 10 = 190.
            _Campos += ", Max(a.TOTALDOC) As TOTALDOC, Max((a.IMPORTE) - ((a.IMPORTE * a.PRONTO) / 100) ) As importe";
            if (llDivisaVenta) { _Campos += lcCamposMoneda; }
            _Campos = _Campos + ", Max(b1.email) as email, Max(" + DB.SQLNvl("t.telefono", "''") + ") as telefono";
            if (llObra) { _Campos += lcCamposObra; }
            _Campos += ", Max(Cast(a.observacio as char(50))) as observacio";

            // These headings follow the column order in _Campos, including where the optional
            // currency and work pieces go.
            _Titulos_Campos = "Impreso, Serie, Documento, Fecha, Entrega";
            _Titulos_Campos += ", Traspasado, Cancelado";
            _Titulos_Campos += ", Cliente, Nombre cliente";
            _Titulos_Campos += ",Total documento, Base";
            if (llDivisaVenta) { _Titulos_Campos += lcTitulosMoneda; }
            _Titulos_Campos += ", Email, Teléfono";
            if (llObra) { _Titulos_Campos += lcTitulosObra; }
            _Titulos_Campos += ",Observaciones";

            _GroupBy = "a.LETRA, a.NUMERO, a.CANCELADO, a.TRASPASADO, a.IMPRESO";
        }

        // Valida el documento solo si tiene número, cliente y no está vacío
        protected internal override bool _Validar_Documento()
        {
            // Starts as true, so a document without a number or client, or an empty one, passes
            // without the base check.
            bool loOk = true;

            if (_Documento != null)
            {
                if (!string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente) && !_Documento._Documento_Vacio())
                {
                    loOk = base._Validar_Documento();
                }
            }

            return loOk;
        }
    }
}
