/*
 * Sets up two browsers: one for general documents keyed by DOCUMENTO, and one for accounting
 * entries. The entries browser sets its document type, runs the base populate, then replaces the
 * key and builds the SQL select list, column captions, joined tables and sort order. Currency
 * columns are added only when llDivisaCompraOVenta is set, and an analytic-plans flag only when
 * llSecundar is set.
 */
using System.Windows.Forms;

using brinoria.db;
using brinoria.docsven;

namespace brinoria.botones
{
    public class btBrowDocsOtros : btBrowDocuments
    {
        protected internal override void _PopulateBrowser()
        {
            base._PopulateBrowser();

            // Assigned after the base call, so it replaces any key the base populate set.
            _Clave = "DOCUMENTO";
        }
    }

    public class btBrowAsientos : btBrowDocsOtros
    {
        protected internal override void _PopulateBrowser()
        {
            // Assigned before the base call, so the type is already in place while the base
            // populate runs.
            _TipoDocumento = eTipoDocumento.Asientos;

            base._PopulateBrowser();

            _Clave = "NUMERO";
            _Titulo = "Asientos";

            _Campos = "a.NUMERO, a.FECHA, a.CUENTA, a.DEFINICION";
            // Builds the currency name followed by its symbol in parentheses, or its abbreviation
            // if there is no symbol, or nothing; for example, Euro with symbol € gives "Euro (€)".
            lcCampoMoneda = "RTRIM(LTRIM(m.nombre)) + (case when m.SIMBOLO <> '' then ' (' + RTRIM(LTRIM(m.SIMBOLO)) + ')' else (case when m.ABREV <> '' then ' (' + RTRIM(LTRIM(m.ABREV)) + ')' else '' end) end) as DIVISA";
            if (llDivisaCompraOVenta)
            {
                _Campos +=
                    ", a.DEBE, a.DEBEDIV, a.HABER, a.HABERDIV, " + lcCampoMoneda + ", a.CAMBIO ";
            }
            else
            {
                _Campos +=
                    ", a.DEBE, a.HABER";
            }

            _Campos +=
                ", a.REFERENCIA, c.NOMBRE As NOMBRE, a.CONTRAPAR, ccontra.NOMBRE as NOMBRECONTRAPAR, ";

            // pa is 1 when otrasien holds at least one row for this entry's asi, and 0 otherwise.
            if (llSecundar)
                _Campos +=
                    "cast(case when(select count(asi) from " + DB.SQLDatabase("otrasien") +
                    " where asi = a.asi) = 0 then 0 else 1 end as bit) as pa, ";

            _Campos +=
                "cast(case when (select count(asi) from " + DB.SQLDatabase("obserasi") +
                " where asi = a.asi) = 0 then 0 else 1 end as bit) as obs ";

            // Captions must keep the same order and count as the visible fields in each flag
            // combination.
            _Titulos_Campos = "Asiento, Fecha, Cuenta, Concepto";
            if (llDivisaCompraOVenta)
            {
                _Titulos_Campos += ", Debe, Debe divisa, Haber, Haber divisa, Divisa, Cambio";
            }
            else
            {
                _Titulos_Campos += ", Debe, Haber";
            }
            if (llSecundar)
                _Titulos_Campos +=
                    ", Referencia, Nombre cuenta, Contrapartida, Definición contrapartida, Planes analíticos, Observaciones ";
            else
                _Titulos_Campos += ", Referencia, Nombre cuenta, Contrapartida, Definición contrapartida, Observaciones ";

            _Tabla =
                "ASIENTOS as a Left Join " + DB.SQLDatabase("CUENTAS") +
                " c on a.CUENTA = c.CODIGO Left Join " + DB.SQLDatabase("CUENTAS") +
                " ccontra on a.CONTRAPAR = ccontra.CODIGO ";
            if (llDivisaCompraOVenta)
            {
                // Added only when the currency column is selected, since that column reads alias
                // m.
                _Tabla += lcTablMoneda;
            }

            // Newest entries come first, and the lines within each entry stay in ascending order.
            _OrderBy = "a.FECHA desc, a.NUMERO desc, a.LINEA";

            _Campo_Predet = "DEFINICION";

            _Campos_No_Visibles = "a.ASI, a.ARCHIVO, a.LINEA";
        }

        protected internal override bool _Validar_Documento()
        {
            return true;
        }

        protected internal override bool _Cargar_Documento(bool aceptar)
        {
            return aceptar;
        }
    }
}
