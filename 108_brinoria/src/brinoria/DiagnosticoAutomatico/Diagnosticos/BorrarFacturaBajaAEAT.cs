/*
 * Lets the user pick invoices reported by FacturaBajaAEATDA and deletes their rows from the
 * IVAREPSII, IVASOPSII and IVAEXESII tables. Execute loads and deduplicates the rows and shows
 * them in a multi-select Seleccionar dialog, whose grid is adjusted by the after-load handler. It
 * then passes the checked rows to BorrarFacturasBaja, which runs one batch of three DELETE
 * statements per invoice. The outcome is left in the inherited Mensaje for the caller to read
 * through GetMensaje.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase.DataAccess;
using brinoria.formul.Forms;
using brinoria.listados.Clases;

namespace brinoria.DiagnosticoAutomatico.Diagnosticos
{
    public class BorrarFacturaBajaAEAT : AccionCorrectora
    {
        /// <summary>
        /// False because Execute needs the user to choose invoices in a dialog before anything is
        /// deleted.
        /// </summary>
        private static readonly bool automatica = false;
        private static readonly string pregunta = "¿Desea eliminar facturas dadas de baja directamente en la web de la AEAT?";
        private static readonly string descripcion = "Acción correctora que elimina información relativa al SII de facturas que incorrectamente has dado de baja directamente en la web de la AEAT cuando deberías haberlo hecho enviando la baja desde Sage 50.";

        public BorrarFacturaBajaAEAT() : base(automatica, pregunta, descripcion)
        {
        }

        public override void Execute()
        {
            var facturaBajaAEATDA = new FacturaBajaAEATDA();
            // Grouping by all five fields collapses identical rows, so each
            // Sel/Empresa/Factura/Cuenta/Fecha combination appears only once in the grid.
            var facturasBajas = facturaBajaAEATDA.ObtenerDatosDeFacturaBajaAEAT().ToList().GroupBy(u => new {Sel = u.Sel,  Empresa = u.Empresa, Factura = u.Factura, Cuenta = u.Cuenta, Fecha = u.Fecha }).Select(ug => new { u = new { Sel = ug.Key.Sel, Empresa = ug.Key.Empresa, Factura = ug.Key.Factura, Cuenta = ug.Key.Cuenta, Fecha = ug.Key.Fecha } });
            // These anonymous property names become the DataTable column names that
            // _CampoSeleccion, the row loop and the after-load handler look up by string, so
            // renaming one here breaks those lookups.
            var dataTable = facturasBajas.Select(u => new { u.u.Sel, u.u.Empresa, u.u.Factura, u.u.Cuenta, u.u.Fecha }).ToList().__CopyToDataTable();

            var info = new Seleccionar();
            info._Boto_Aceptar = true;
            info.MinimumSize = new Size(400, 250);
            info.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
            info._Ajustar_Alto_A_Registros = true;
            info._HeightMin = 250;
            info._Texto_Cancelar = "&Salir";
            info._Redimensionable = false;
            info._MultipleSeleccion = true;
            info._Titulo = "Seleccionar las facturas a eliminar en tablas IVAREPSII, IVASOPSII e IVAEXESII.";
            info._Texto_Aceptar = "S&eleccionar";
            info._MostrarCheckTodos = true;
            info._CampoSeleccion = "Sel";
            info._DataTable = dataTable;
            info._AfterLoadEvent += LoFormSeleccionar__AfterLoadEvent;
            info._ShowDialog();

            // Cancelling the dialog, or a null _DataRowSelect, ends with the cancelled message and
            // nothing is deleted.
            if (DialogResult.OK == info.DialogResult && info._DataRowSelect != null)
            {
                List<FacturaBajaAEATDTO> FacturasSeleccionadas = new List<FacturaBajaAEATDTO>();
                // Walks every row of the dialog's table and keeps those whose Sel cell is true;
                // Fecha is not copied into the DTO because the deletes do not filter on it.
                foreach (DataRow factura in info._DataTable.Rows)
                {
                    if (Convert.ToBoolean(factura["Sel"]) == true)
                    {
                        var aux = new FacturaBajaAEATDTO();
                        aux.Sel = true;
                        aux.Empresa = factura["Empresa"].ToString();
                        aux.Factura = factura["Factura"].ToString();
                        aux.Cuenta = factura["Cuenta"].ToString();
                        FacturasSeleccionadas.Add(aux);
                    }
                }
                
                // An empty selection still reports success, because BorrarFacturasBaja returns
                // true for an empty list.
                bool resultado = BorrarFacturasBaja(FacturasSeleccionadas);

                if (resultado)
                {
                    Mensaje = "Proceso completado correctamente.";
                }
                else
                {
                    Mensaje = "Proceso completado con errores";
                }

            }
            else
            {
                Mensaje = "Proceso cancelado por el usuario.";
            }
        }

        /// <summary>
        /// Every column except Sel is made read-only, so only the check box can change. Empresa
        /// stays in the table for the deletes but is hidden from view.
        /// </summary>
        private void LoFormSeleccionar__AfterLoadEvent(object sender)
        {
            var info = (Seleccionar)sender;

            foreach (DataGridViewColumn columna in info._Grid.Columns)
            {
                columna.ReadOnly = (columna.Name != "Sel");
            }

            info._Grid.Columns["Empresa"].Width = 0;
            info._Grid.Columns["Empresa"].Visible = false;
            info._Grid.Columns["Factura"].HeaderText = "Factura";
            info._Grid.Columns["Cuenta"].HeaderText = "Cliente/Proveedor";
            info._Grid.Columns["Fecha"].HeaderText = "Fecha factura";

            info._Grid.Columns["Factura"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
            info._Grid.Columns["Cuenta"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            info._Grid.Columns["Fecha"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
        }

        /// <summary>
        /// Returns true for null or empty input. Because &amp;&amp; short-circuits, once one
        /// invoice's SQLExec returns false, the batches for the remaining invoices are not executed
        /// and the method returns false.
        /// </summary>
        private bool BorrarFacturasBaja(IEnumerable<FacturaBajaAEATDTO> listaFacturas)
        {
            if ((listaFacturas == null) || listaFacturas.Count().Equals(0))
            {
                return true;
            }

            bool result = true;

            foreach (FacturaBajaAEATDTO factura in listaFacturas)
            {
                string query = string.Empty;
                query += GetQueryDeleteTablaAsociadasFacturasBajaAEAT(factura);
                result = result && DB.SQLExec(query);
            }
            return result;
        }

        /// <summary>
        /// Builds three DELETE statements, one per SII table, all with the same filter. The invoice
        /// number is trimmed here and the column is trimmed in SQL, so padding on either side still
        /// matches: ' F-10 ' matches a stored 'F-10   '. Empresa and Cuenta are compared exactly.
        /// </summary>
        private string GetQueryDeleteTablaAsociadasFacturasBajaAEAT(FacturaBajaAEATDTO facturaBaja)
        {
            string empresa = Escapar(facturaBaja.Empresa);
            string factura = Escapar(facturaBaja.Factura.Trim());
            string cuenta = Escapar(facturaBaja.Cuenta);
            string query = string.Empty;
            query += "DELETE FROM " + DB.SQLDatabase("GESTION", "IVAREPSII") + " WHERE EMPRESA = '" + empresa + "' AND RTRIM(LTRIM(FACTURA)) = '" + factura + "' AND CUENTA = '" + cuenta + "'; " + Environment.NewLine;
            query += "DELETE FROM " + DB.SQLDatabase("GESTION", "IVASOPSII") + " WHERE EMPRESA = '" + empresa + "' AND RTRIM(LTRIM(FACTURA)) = '" + factura + "' AND CUENTA = '" + cuenta + "'; " + Environment.NewLine;
            query += "DELETE FROM " + DB.SQLDatabase("GESTION", "IVAEXESII") + " WHERE EMPRESA = '" + empresa + "' AND RTRIM(LTRIM(FACTURA)) = '" + factura + "' AND CUENTA = '" + cuenta + "'; " + Environment.NewLine;
            return query;
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its SQL string literal, e.g. A'B
        /// becomes A''B; null stays null.
        /// </summary>
        private static string Escapar(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }
    }
}
