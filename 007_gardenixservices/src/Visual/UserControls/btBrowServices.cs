/*
 * Builds the SQL pieces (columns, joins, filter, ordering and titles) for a browser of service
 * records of the company held in a global variable, handing them to the base browser through its
 * protected fields. The joins add client, service type, state, technician and linked sales
 * document details. They also add a union of per-period contado tables, limited to a window around
 * the current period. When a row is chosen, the load step moves the shared document to that letter
 * and number and asks the hosting services form to refresh its contado data.
 */
using System.Linq;
using brinoria.ewbase;
using brinoria.db;
using brinoria.botones;
using brinoria.@global;
using gardenix.services.Visual.Forms;

namespace gardenix.services.Visual.UserControls
{
    public class btBrowServices : btBrowDocumentoBase
    {
        /// <summary>
        /// Both values are read once, when the control is created, so a later change to these
        /// global variables is not seen here.
        /// </summary>
        string ejercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

        protected override void _PopulateBrowser()
        {
            base._PopulateBrowser();

            // The list is ordered newest period first, and the window loop below depends on that
            // order.
            var list = Periodos.Instancia.GetPeriodos().OrderByDescending(p => p.Ejercicio);

            _Titulo = "Servicios";
            _DataBase = "services";
            _Clave = "numero,letra";

            _Campo_Predet = "c_servicios.numero";
            // Only the company is filtered here, so services of every period are listed.
            _Condicion = "c_servicios.empresa = " + DB.SQLString(empresa);

            _Campos = "c_servicios.letra, c_servicios.numero, c_servicios.fecha, c_servicios.cliente,";
            // When no contado row joins, c.nombre is null and the plain client name is shown.
            // Otherwise the column shows the trimmed client name, then ' / ', then the contado
            // name.
            _Campos += "case WHEN c.nombre IS null then clientes.NOMBRE else RTRIM(LTRIM(clientes.NOMBRE)) + ' / ' + c.NOMBRE END as nomcli,";
            _Campos += "tiposerv.nombre as nomtiposerv, ";
            _Campos += "estserv.nombre as estserv, ";
            _Campos += "tec_in.nombre as tecnicoaviso, ";
            _Campos += "tec_out.nombre as tecnicodestino, ";
            _Campos += "c_servicios.acabado, ";
            // The document kind comes from the linked tpv row: codes 1, 2 and 3 give Ticket,
            // Albarán and Factura. Failing those, a non-blank Pto gives Presupuesto, and anything
            // else gives an empty string.
            _Campos += "case when tpv.tipo_doc = 1 then 'Ticket' else ";
            _Campos += "case when tpv.tipo_doc = 2 then 'Albarán' else ";
            _Campos += "case when tpv.tipo_doc = 3 then 'Factura' else ";
            _Campos += "case when Ltrim(Rtrim(Pto)) <> '' then 'Presupuesto' else ";
            _Campos += "'' ";
            _Campos += "end ";
            _Campos += "end ";
            _Campos += "end ";
            _Campos += "end as nomtipodoc, ";
            _Campos += "case when tpv.tipo_doc = 1 then c_servicios.alb_let + c_servicios.albaran else ";
            _Campos += "case when tpv.tipo_doc = 2 then c_servicios.alb_let + c_servicios.albaran else ";
            // With no c_albven match, factura is null, so the concatenation is null under SQL
            // Server defaults and isnull falls back to 'Ejer. ' plus the period.
            _Campos += "case when tpv.tipo_doc = 3 then isnull(c_albven.factura + space(10), 'Ejer. ' + ltrim(rtrim(c_servicios.Alb_Ejer))) else ";
            _Campos += "case when Ltrim(Rtrim(Pto)) <> '' then c_servicios.Ptoletra + c_servicios.Pto else ";
            _Campos += "'' ";
            _Campos += "end ";
            _Campos += "end ";
            _Campos += "end ";
            _Campos += "end as albaran, ";
            _Campos += "c_servicios.totdocum ";

            _Tabla = "c_servicios ";
            _Tabla += "inner join " + DB.SQLDatabase("clientes") + " on c_servicios.cliente = clientes.codigo ";
            _Tabla += "inner join " + DB.SQLDatabase(_DataBase, "tiposerv") + " on c_servicios.tiposerv = tiposerv.codigo ";
            _Tabla += "left join " + DB.SQLDatabase(_DataBase, "estserv") + " on c_servicios.estadoserv = estserv.codigo ";
            _Tabla += "left join " + DB.SQLDatabase(_DataBase, "tecnicos") + " tec_in on c_servicios.tec_in = tec_in.codigo ";
            _Tabla += "left join " + DB.SQLDatabase(_DataBase, "tecnicos") + " tec_out on c_servicios.tec_out = tec_out.codigo ";
            // This tpv match also requires the period, while the c_albven join below matches on
            // company, number and letter only.
            _Tabla += "left join " + DB.SQLDatabase("tpv", "c_albven") + " tpv on c_servicios.empresa = tpv.empresa and c_servicios.albaran = tpv.numero and c_servicios.alb_let = tpv.letra and c_servicios.Alb_Ejer = tpv.ejercicio ";
            _Tabla += "left join " + DB.SQLDatabase("c_albven") + " c_albven on c_servicios.empresa = c_albven.empresa and c_servicios.albaran = c_albven.numero and c_servicios.alb_let = c_albven.letra ";
            _Tabla += "left join ";

            if (list.Any())
            {
                int iEjercicioL1 = 5;
                int iEjercicioInicio = 0;
                string cUnion = "";
                _Tabla = _Tabla + " (";
                foreach (var item in list)
                {
                    // iEjercicioInicio stays 0 until the current period is reached, then counts it
                    // and each older period, and nothing is added once it passes iEjercicioL1.
                    // With periods 10 down to 1 and current period 8, periods 10 to 3 are unioned:
                    // 8 sets the count to 1, and 7, 6, 5, 4 and 3 take it to 6. If no period
                    // matches, every period is included.
                    if (iEjercicioInicio <= iEjercicioL1)
                    {
                        _Tabla = _Tabla + cUnion + " Select " + item.Ejercicio + " as ejercicio, * from " + DB.SQLDatabase(item.Ejercicio, "contado") + " ";
                        cUnion = "union";
                        if (item.Ejercicio == ejercicio || iEjercicioInicio > 0)
                        {
                            iEjercicioInicio++;
                        }
                    }
                }
                // Each union member carries its period as the leading column, so
                // c_servicios.ejercicio can match it.
                _Tabla = _Tabla + " ) as c ON c_servicios.ejercicio = c.ejercicio and c_servicios.empresa = c.empresa and c_servicios.numero = c.numero and c_servicios.letra = c.letra and c.Tipo = 6";
            }

            _OrderBy = "c_servicios.numero desc";
            _GroupBy = "";

            _Titulos_Campos = "Serie, Número, Fecha, Cliente, Nombre cliente / Contado, Tipo de servicio, Estado, Técnico aviso, Técnico destino, Cerrado, Tipo documento, Documento, Total documento";

        }

        protected override bool _Cargar_Documento(bool aceptar)
        {
            aceptar = base._Cargar_Documento(aceptar);
            if (aceptar)
            {
                // Choosing the document that is already loaded returns false, so nothing is
                // abandoned or refreshed.
                if (_Documento._Letra == _CodigosDiccionario["LETRA"].ToString() && _Documento._Numero == _CodigosDiccionario["NUMERO"].ToString())
                {
                    return false;
                }
                else
                {
                    // The current document is abandoned before its key fields are overwritten with
                    // the chosen letter and number.
                    _Documento._Abandonar_Documento();
                    _Documento._Letra = _CodigosDiccionario["LETRA"].ToString();
                    _Documento._Numero = _CodigosDiccionario["NUMERO"].ToString();
                    var findForm = FindForm();
                    var formServices = (frmServices)findForm;
                    // formServices is null when the control has no host form, and the refresh is
                    // then skipped.
                    if (formServices != null) { formServices.RefrescarDatosContado(); }
                }
            }
            return aceptar;
        }
    }
}
