/*
 * Sets up a code-and-name lookup box over the CONIRPF table of the GESTION database, with a
 * three-character code padded on the left with spaces. The browser filter is built from two
 * settings that share _Browser_Condicion: an EOS concept code, matched against the CONGASING
 * column, and a concept group, turned into a subquery on the congasing table. Setting the group
 * stores its fragment and then re-runs the EOS setter, so the filter always combines both.
 * _Cargar_Propiedades clears the filter, so both settings must be applied after it runs.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.txtbox;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Nomenclatura de los controles:
    /// x = tipo de la constante
    /// _(dos caracteres)_(dos caracteres) = significado
    /// Para el significado se emplean dos caracteres para identificar al control y otros dos para indicar el sufijo.
    /// </summary>
    public class txtConceptoIRPF : ewtxtcodlabel
    {
        /// <summary>
        /// Concepto de TORBETRO EOS
        /// </summary>
        private string _cConceptoEOS = "";

        /// <summary>
        /// Concepto de TORBETRO EOS
        /// </summary>
        public string _ConceptoEOS
        {
            // The condition is rebuilt from scratch on each set, so setting it again never stacks
            // old filters.
            get { return _cConceptoEOS; }
            set
            {
                _cConceptoEOS = value;

                _Browser_Condicion = "";

                // A null, empty or whitespace-only code adds no EOS filter.
                if (!string.IsNullOrWhiteSpace(_cConceptoEOS))
                {
                    _Browser_Condicion += "congasing = " + DB.SQLString(_cConceptoEOS);
                }

                // The group filter is appended here; _TipoConceptosIRPFMostrar also rebuilds
                // _Browser_Condicion through this setter when it changes.
                if (!string.IsNullOrWhiteSpace(_cCondicionTipoConceptosIRPF))
                {
                    // " AND " is added only when an EOS part is already present. For example, EOS
                    // "07" with the Gastos group gives "congasing = " + SQLString("07") + " AND "
                    // + the group fragment. With no EOS code, the condition is just the fragment,
                    // including its leading space.
                    if (!string.IsNullOrWhiteSpace(_Browser_Condicion))
                    {
                        _Browser_Condicion += " AND ";
                    }

                    _Browser_Condicion += _cCondicionTipoConceptosIRPF;
                }
            }
        }

        private string _cCondicionTipoConceptosIRPF = string.Empty;

        /// <summary>
        /// Indica que grupos de conceptos del IRPF mostrar
        /// </summary>
        private TipoConceptosIRPFMostrar _lTipoConceptosMostrar = TipoConceptosIRPFMostrar.Todo;
        /// <summary>
        /// Stores the group condition and applies it to the browser together with _ConceptoEOS.
        /// </summary>
        public TipoConceptosIRPFMostrar _TipoConceptosIRPFMostrar
        {
            get { return _lTipoConceptosMostrar; }
            set
            {
                _lTipoConceptosMostrar = value;
                // There is no default branch, so a value outside the four members leaves the
                // previous fragment in place.
                switch (_lTipoConceptosMostrar)
                {
                    case TipoConceptosIRPFMostrar.Todo:
                        _cCondicionTipoConceptosIRPF = "";
                        break;

                    case TipoConceptosIRPFMostrar.Gastos:
                        // Keeps only IRPF concepts whose CONGASING code belongs to a congasing row
                        // of the expense group.
                        _cCondicionTipoConceptosIRPF = " CONGASING in (SELECT codigo FROM " + DB.SQLDatabase("GESTION", "congasing") + " where tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Gastos)) + ")";
                        break;

                    case TipoConceptosIRPFMostrar.Ingresos:
                        _cCondicionTipoConceptosIRPF = " CONGASING in (SELECT codigo FROM " + DB.SQLDatabase("GESTION", "congasing") + " where tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Ingresos)) + ")";
                        break;

                    case TipoConceptosIRPFMostrar.Bienes:
                        _cCondicionTipoConceptosIRPF = " CONGASING in (SELECT codigo FROM " + DB.SQLDatabase("GESTION", "congasing") + " where tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Bienes)) + ")";
                        break;
                }

                // Assigning the field back to its own property runs the _ConceptoEOS setter again.
                // That rebuilds the filter from the current EOS code and the new fragment.
                _ConceptoEOS = _cConceptoEOS;
            }
        }

        /// <summary>
        /// This resets _Browser_Condicion to empty, so any EOS or group filter set before it runs
        /// is lost until those properties are set again.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = false;
            _Tactil = false;

            _Codigo = "";
            _Relleno = ' ';
            _Clave = "CONIRPF";
            _Len = 3;
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "CONIRPF";
            _Nombre = "NOMBRE";
            _Concepto = "NOMBRE";
            _Mante = "CONIRPF";

            _Mensaje_No_Existe = "El código del concepto de libros IVA/IRPF no existe";

            _Browser_Clave = "CONIRPF";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CONIRPF,NOMBRE,CONGASING";
            _Browser_Condicion = "";
            _Browser_Tabla = "CONIRPF";
            _Browser_Titulos_Campos = "Código,Nombre,Concepto EOS";
            _Browser_Titulo = "Listado de conceptos de libros IVA/IRPF";

            _TooltipBrowser = "Consultar conceptos de libros IVA/IRPF";
            _TooltipMante = "Mantenimiento de conceptos de libros IVA/IRPF";
        }

        /// <summary>
        /// Normalises typed text into the stored code format and returns true only when it rewrote
        /// the text.
        /// </summary>
        protected override bool _ExpandirTexto(ref string tcTexto)
        {
            if (string.IsNullOrWhiteSpace(tcTexto) == true || _Expandir == true)
            {
                return false;
            }

            // With _Relleno set to a space this test is false. It rejects only other whitespace
            // padding characters.
            if (string.IsNullOrWhiteSpace(_Relleno.ToString()) == true && _Relleno != ' ')
            {
                return false;
            }

            // Dots are removed before padding. For example, " 1.2" becomes " 12", then "12" after
            // Trim, then " 12" after PadLeft(3, ' ').
            if (tcTexto.Contains(".") == true)
            {
                tcTexto = tcTexto.Replace(".", "");
            }

            // PadLeft never shortens the text, so input longer than _Len is kept whole.
            tcTexto = tcTexto.Trim().PadLeft(_Len, _Relleno);

            return true;
        }

        public enum TipoConceptosIRPFMostrar
        {
            [Description("Todo")]
            Todo = 0,
            [Description("Gastos")]
            Gastos = 1,
            [Description("Ingresos")]
            Ingresos = 2,
            [Description("Bienes")]
            Bienes = 3,
        }
    }
}
