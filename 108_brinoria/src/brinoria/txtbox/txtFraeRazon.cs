/*
 * Code-and-label combo for choosing a Facturae exemption reason from a fixed list, with
 * maintenance hidden. The constructor builds the list unless DesignMode is true, then switches to
 * combo display.
 */
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.ewbase;
using System.Data;

namespace brinoria.txtbox
{
    /// <summary>
    /// Nombre de clase: txtFraeRazon
    /// Descripción: Control para la entrada del razón de la exención (Facturae)
    /// </summary>
    public partial class txtFraeRazon : ewtxtcodlabel
    {
        public txtFraeRazon()
            : base()
        {
            InitializeComponent();
            if (this.DesignMode)
                return;

            Preparar_DataTable();
            _Mostrar_Mante = false;
            _Tipo_Visual = _Tipos_Visuales.Combo;
        }

        private void Preparar_DataTable()
        {
            // Codes are strings, so leading zeros such as 01 are kept and comparisons are textual.
            DataTable otblDatos = new DataTable();
            otblDatos.Columns.Add("codigo", typeof(string));
            otblDatos.Columns.Add("nombre", typeof(string));

            // There are twenty-two rows: codes 01 to 16 run consecutively, then 80 to 85, with no
            // codes between 17 and 79.
            otblDatos.Rows.Add("01", "Número de la factura");
            otblDatos.Rows.Add("02", "Serie de la factura");
            otblDatos.Rows.Add("03", "Fecha expedición");
            otblDatos.Rows.Add("04", "Nombre y apellidos/Razón Social-Emisor");
            otblDatos.Rows.Add("05", "Nombre y apellidos/Razón Social-Receptor");
            otblDatos.Rows.Add("06", "Identificación fiscal Emisor/obligado");
            otblDatos.Rows.Add("07", "Identificación fiscal Receptor");
            otblDatos.Rows.Add("08", "Domicilio Emisor/Obligado");
            otblDatos.Rows.Add("09", "Domicilio Receptor");
            otblDatos.Rows.Add("10", "Detalle Operación");
            otblDatos.Rows.Add("11", "Porcentaje impositivo a aplicar");
            otblDatos.Rows.Add("12", "Cuota tributaria a aplicar");
            otblDatos.Rows.Add("13", "Fecha/Periodo a aplicar");
            otblDatos.Rows.Add("14", "Clase de factura");
            otblDatos.Rows.Add("15", "Literales legales");
            otblDatos.Rows.Add("16", "Base imponible");
            otblDatos.Rows.Add("80", "Cálculo de cuotas repercutidas");
            otblDatos.Rows.Add("81", "Cálculo de cuotas retenidas");
            otblDatos.Rows.Add("82", "Base imponible modificada por devolución de envases / embalajes");
            otblDatos.Rows.Add("83", "Base imponible modificada por descuentos y bonificaciones");
            otblDatos.Rows.Add("84", "Base imponible modificada por resolución firme, judicial o administrativa");
            otblDatos.Rows.Add("85", "Base imponible modificada cuotas repercutidas no satisfechas. Auto de declaración de concurso");

            // codigo is the stored key and nombre the text shown; both must match the column names
            // added above.
            _Clave = "codigo";
            _Concepto = "nombre";
            _DataTable = otblDatos;
        }
    }
}
