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
    public class txtConceptoGastoIngreso : ewtxtcodlabel
    {
        /// <summary>
        /// Indica que grupos de conceptos de gastos e ingresos mostrar
        /// </summary>
        private TipoConceptosMostrar _lTipoConceptosMostrar = TipoConceptosMostrar.Todo;
        /// <summary>
        /// Setting this rebuilds the browser filter, title and tooltip together, so the three
        /// always match the chosen group; any condition set earlier is overwritten.
        /// </summary>
        public TipoConceptosMostrar _TipoConceptosMostrar
        {
            get { return _lTipoConceptosMostrar; }
            set
            {
                _lTipoConceptosMostrar = value;
                switch (_lTipoConceptosMostrar)
                {
                    case TipoConceptosMostrar.Todo:
                        _Browser_Condicion = "";
                        _Browser_Titulo = "Listado de conceptos de gastos e ingresos";
                        _TooltipBrowser = "Consultar conceptos de gastos e ingresos";
                        break;

                    case TipoConceptosMostrar.Gastos:
                        // tipogrupo is compared against the enum value converted to Int16 and
                        // quoted through DB.SQLString, so the filter follows
                        // contabilidad.TipoGastoIngreso rather than a literal number.
                        _Browser_Condicion = "tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Gastos));
                        _Browser_Titulo = "Listado de conceptos de gastos";
                        _TooltipBrowser = "Consultar conceptos de gastos";
                        break;

                    case TipoConceptosMostrar.Ingresos:
                        _Browser_Condicion = "tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Ingresos));
                        _Browser_Titulo = "Listado de conceptos de ingresos";
                        _TooltipBrowser = "Consultar conceptos de ingresos";
                        break;

                    case TipoConceptosMostrar.Bienes:
                        _Browser_Condicion = "tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Bienes));
                        _Browser_Titulo = "Listado de conceptos de bienes";
                        _TooltipBrowser = "Consultar conceptos de bienes";
                        break;

                    // Expense accounts other than fixed assets: the expense group, as the same
                    // branch of frmNivel3 shows with Gastos.
                    case TipoConceptosMostrar.BienesServicios:
                        _Browser_Condicion = "tipogrupo = " + DB.SQLString(Convert.ToInt16(contabilidad.TipoGastoIngreso.Gastos));
                        _Browser_Titulo = "Listado de conceptos de bienes y servicios";
                        _TooltipBrowser = "Consultar conceptos de bienes y servicios";
                        break;

                    // Advance-payment accounts of suppliers and of customers both take this value,
                    // and no concept group of their own exists (TIPOGRUPO holds only Gastos,
                    // Ingresos and Bienes), so every concept is offered.
                    case TipoConceptosMostrar.Entregas:
                        _Browser_Condicion = "";
                        _Browser_Titulo = "Listado de conceptos de entregas a cuenta";
                        _TooltipBrowser = "Consultar conceptos de entregas a cuenta";
                        break;
                }
            }
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = false;
            _Tactil = false;

            _Codigo = "";
            // Codes are two characters padded on the left with '0', so a typed "5" is looked up as
            // "05".
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "CONGASING";
            _Nombre = "NOMBRE";
            _Mante = "CONGASING";

            _Mensaje_No_Existe = "El código del concepto no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "CONGASING";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de conceptos de gastos e ingresos";

            _TooltipBrowser = "Consultar conceptos de gastos e ingresos";
            _TooltipMante = "Mantenimiento de conceptos de gastos e ingresos";
        }

        public enum TipoConceptosMostrar
        {
            [Description("Todo")]
            Todo = 0,
            [Description("Gastos")]
            Gastos = 1,
            [Description("Ingresos")]
            Ingresos = 2,
            [Description("Bienes")]
            Bienes = 3,
            [Description("Entregas")]
            Entregas = 4,
            [Description("Bienes y servicios")]
            BienesServicios = 5,
            /// <summary>Name the account form gives Entregas (advance-payment accounts).</summary>
            EFactura = Entregas,
        }
    }
}
