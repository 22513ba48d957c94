/*
 * Builds the bank statement listing from the concilia table for the current company, limited to
 * rows whose Bcidtrans is above zero. _DataTable builds extra WHERE conditions from the date, bank
 * account and reconciliation options, runs the query and returns the rows as they come.
 * _ReportColumns names the report columns and registers the Cuenta entity definition, and
 * _SetColumnCaptions supplies the headings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class ExtractosDescargados : Clases.Listados
    {
        public override string _ReportFile
        {
            get { return "list_extractos_enviados.report"; }
        }
        public override DataTable _DataTable()
        {
            string cFiltroAux = "";
            // Company code read from the global variable wc_empresa; the query keeps only rows
            // whose concilia.Empresa equals it.
            string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

            // An upper date is moved one day later and the generated "<=" is turned into "<", so
            // rows at any time on the chosen last day still match. For example, FechaHasta 31/01
            // becomes 01/02 and the condition reads concilia.Fecha < 01/02. The shifted date is
            // written back into _Filtros, which is where the filter helper reads it.
            if (_Filtros.ContainsKey("FechaHasta"))
            {
                DateTime fechaA = Convert.ToDateTime(_Filtros["FechaHasta"]);
                _Filtros["FechaHasta"] = Convert.ToString(fechaA.AddDays(1));
                cFiltroAux += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "concilia", "Fecha");
                cFiltroAux = cFiltroAux.Replace("concilia.Fecha <=", "concilia.Fecha <");
            }
            else
            {
                cFiltroAux += _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "concilia", "Fecha");
            }

            cFiltroAux += _Filtro_String(_Filtros, _Tipo_Filtro_String.Banco, "concilia", "Cuenta");

            // Option 0, the default, keeps reconciled rows and 1 keeps pending ones. Any other
            // value adds no condition, so both kinds are listed.
            int EBConciliadopendiente = _Opcion_Entero("nConciliadosPendie", 0);
            switch (EBConciliadopendiente)
            {
                case 0:
                    cFiltroAux += " And Conciliado = 1 ";
                    break;
                case 1:
                    cFiltroAux += " And Conciliado = 0 ";
                    break;
            }

            string SQL = "Select concilia.Cuenta, concilia.Linia, concilia.Fecha, concilia.Referencia, concilia.Concepto, concilia.Debe, concilia.Haber, concilia.Conciliado " +
            "From " + DB.SQLDatabase("concilia") + " concilia Where concilia.Empresa = " + DB.SQLString(empresa) + " And concilia.Bcidtrans > 0 " + cFiltroAux;

            DataTable Datos = new DataTable();
            DB.SQLExec(SQL, ref Datos, 0, false);

            return Datos;
        }
        public override List<string> _ReportColumns
        {
            get
            {
                // Registers Cuenta as a code from GESTION.CUENTAS.CODIGO that is not tied to the
                // company. The getter replaces the whole dictionary each time it is read.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>(){
                    {"Cuenta",new DefEntidad{_DB="GESTION",_Tabla="CUENTAS",_Campo="CODIGO",_Relacion="",_Empresa=false}}
                };

                return new List<string>() {  "Linia", "Fecha", "Referencia", "Concepto", "Cuenta", "Debe", "Haber", "Conciliado" };
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Builds its own caption map with lowercase keys and passes that map to the base,
            // whatever tldTranslate holds.
            Dictionary<string, string> dcCaptions = new Dictionary<string, string>();
            dcCaptions = new Dictionary<string, string>() {
                {"linia","Orden"},
                {"fecha","Fecha"},
                {"referencia","Referencia"},
                {"concepto","Concepto"},
                {"cuenta","Cuenta"},
                {"debe","Debe"},
                {"haber","Haber"},
                {"conciliado","Conciliado"}

            };
            base._SetColumnCaptions(dcCaptions);
        }
    }
}
