/*
 * Defines a report listing of cash amounts per client, built on the Listados base class. _Valid
 * requires the FechaUnico and ClienteUnico filters in _Filtros, and _DataTable reads the same
 * _Filtros to load rows through Metalico, with a limit taken from the nSpinner option. The column
 * hooks then act on _Resultados: amount columns get the importe mask, captions are set and
 * tipoestado is hidden. AnalisisResultados colours rows by tipoestado, and the VerAsiento button
 * opens the Asientos screen for the chosen row's company and number.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;

using brinoria.interficies;
using brinoria.listados;
using brinoria.listados.Clases;
using brinoria.contabilidad.Clases;
using brinoria.txtbox.UserControls;


namespace brinoria.contabilidad
{
	public class ListadoCobrosEnMetalico : Listados
    {
        /// <summary>
        /// Lazy cache for AnalisisResultados: it stays null until the first get and is then reused.
        /// </summary>
        private Dictionary<string, Dictionary<string, object>> _oAnalisisResultados;

        public ListadoCobrosEnMetalico()
            : base()
        {
            this._Pantalla = "COBROSENMETALICO";
        }

        public override string _ReportFile
        {
            get { return "ListadoCobrosEnMetalico.report"; }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> lColumnas = new List<string>();

                // Each read of the column list also resets _dicDefEntidades to an empty
                // dictionary.
                this._dicDefEntidades = new Dictionary<string, IDefEntidad>();

                lColumnas.Add("asiento");
                lColumnas.Add("fecha");
                lColumnas.Add("cuenta");
                lColumnas.Add("nombre");
                lColumnas.Add("cif");
                lColumnas.Add("concepto");
                lColumnas.Add("debe");
                lColumnas.Add("haber");
                lColumnas.Add("trimestre1");
                lColumnas.Add("trimestre2");
                lColumnas.Add("trimestre3");
                lColumnas.Add("trimestre4");
                lColumnas.Add("importe");
                lColumnas.Add("tipoestado");
                lColumnas.Add("ejerciciooperacion");

                return lColumnas;
            }
        }
        
        public override Dictionary<string, string> _NavigateButtons
        {
            // A new single-entry dictionary is returned on each get; its key "VerAsiento" must
            // match the case handled in _Navigate.
            get { return new Dictionary<string, string>() {{"VerAsiento", "Ver asiento"}}; }
            set { base._NavigateButtons = value; }
        }
        

        public override void _Navigate(string tcKeyNavigate, DataRow tdrRow)
        {

            // Without a selected row there is nothing to open.
            if (tdrRow == null)
            {
                return;
            }
            
            switch (tcKeyNavigate)
            {
                	case "VerAsiento":
                    {
                        // Convert.ToString turns a DBNull cell into an empty string, so a row
                        // missing either value skips navigation.
                        string lcEmpresa = Convert.ToString(tdrRow["empresa"]);
                        string lcNumero = Convert.ToString(tdrRow["numero"]);

                        if(!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                        {
                            // The keys are passed as company first, then entry number.
                            this._Navegar(brinoria.listados.Clases.Listados.Pantalla.Asientos, new System.Collections.Generic.List<string>() { lcEmpresa, lcNumero}, null);
                        }

                    } break;
            }
        }

        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Base defaults are applied first, so the client control changes below are not
            // overwritten by them.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            // The client filter control is set to a single value: interval mode and the list
            // button are turned off.
            if (toControlsFiltros != null && toControlsFiltros.ContainsKey("txtClienteDesdeHasta"))
            {
                txtClienteDesdeHasta lTxt = (txtClienteDesdeHasta)toControlsFiltros["txtClienteDesdeHasta"];
                lTxt._Intervalo = false;
                lTxt._MostrarBotonLista = false;
            }

            
        }

        public override bool _Valid()
        {
            // Cleared first so that a message left by an earlier call cannot make this call fail.
            _Error_Message = string.Empty;

            // The date is checked before the client, so when both are missing only the date
            // message is reported.
            if (!_Filtros.ContainsKey("FechaUnico")) {
                _Error_Message = "Debe seleccionar una fecha.";
            }
            else if (!_Filtros.ContainsKey("ClienteUnico")) {
                this._Error_Message = "Debe seleccionar un cliente.";
            }

            if (!string.IsNullOrWhiteSpace(this._Error_Message)) {
                return false;
            }

            // Base validation runs only once both filters are present.
            return base._Valid();
        }


        public override Dictionary<string, Dictionary<string, object>> AnalisisResultados
        {
            get
            {
                if (this._oAnalisisResultados == null)
                {
                    this._oAnalisisResultados = new Dictionary<string, Dictionary<string, object>>();
                    // The keys are row filter expressions: tipoestado 1 gives green text and 2
                    // gives red text, both on a white background.
                    this._oAnalisisResultados.Add("[tipoestado] = 1", new Dictionary<string, object>() { { "backcolor", Color.White }, { "forecolor", Color.Green } });
                    this._oAnalisisResultados.Add("[tipoestado] = 2", new Dictionary<string, object>() { { "backcolor", Color.White }, { "forecolor", Color.Red } });
                }
                return this._oAnalisisResultados;
            }
            set { base.AnalisisResultados = value; }
        }


        //--------------------------------------------------------------------------------
        //  Método que rellena la tabla con los datos a mostrar
        //--------------------------------------------------------------------------------
        public override DataTable _DataTable()
        {
            DataTable oDt = null;
            // 6000 is the fallback value passed to _Opcion_Decimal for the cash limit.
            decimal ln_Limite_Metalico = this._Opcion_Decimal("nSpinner", 6000);

            // Copy duplicates both the structure and the rows, so the returned table is a separate
            // object from the one held by oMetalico, which is disposed when the using block ends.
            using (Metalico oMetalico = new Metalico(TipoConsultaMetalico.ListadoClientes, this._Filtros, ln_Limite_Metalico))
            {
                oMetalico._Load(null);
                oDt = oMetalico._Metalico.Copy();
            }

            return oDt;

        }

        public override void _SetColumnMasks()
        {
            // With no results there are no columns to mask, so the base call is skipped as well.
            if (this._Resultados == null)
            {
                return;
            }

            foreach (DataColumn oCol in this._Resultados.Columns)
            {
                // Names are trimmed before matching. ExtendedProperties.Add throws if "Mascara" is
                // already present, so each column can take the mask only once per table.
                switch (oCol.ColumnName.ToString().Trim())
                {
                    case "debe":
                    case "haber":
                    case "importe":
                    case "trimestre1":
                    case "trimestre2":
                    case "trimestre3":
                    case "trimestre4":
                        oCol.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                }
            }
            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
                       
            // The dictionary maps each column name to its caption and is handed to the base
            // method.
            Dictionary<string, string> ldColumnas = new Dictionary<string, string> {
                {"ejerciciooperacion", "Ejercicio"},
                {"asiento", "Asiento"},
                {"fecha", "Fecha asiento"},
                {"cuenta", "Cuenta"},
                {"cif", "@NIF"},
                {"nombre", "Definición cuenta"},
                {"concepto", "Concepto"},
                {"debe", "Debe"},
                {"haber", "Haber"},
                {"importe", "Metálico"},
                {"trimestre1","Trimestre1"},
                {"trimestre2","Trimestre2"},
                {"trimestre3","Trimestre3"},
                {"trimestre4","Trimestre4"}
            };

            base._SetColumnCaptions(ldColumnas);
            
            
        }
        public override void _SetVisibilityColumns(List<string> toListColumsNoVisibles = null)
        {
            // tipoestado feeds the colour rules in AnalisisResultados and is listed here so that
            // it is not shown.
            List<string> oListColumsNoVisibles = new List<string>()
            {
                "TIPOESTADO"
            };

            base._SetVisibilityColumns(oListColumsNoVisibles);
            
        }
	}
}
