/*
 * Shows the shared group configuration's counters in an embedded maintenance grid so the new-year
 * wizard can choose how each counter starts, and checks invoice counters before the wizard moves
 * on. The constructor binds the grid to Config._GrupoEmpConfig._Contadores and, in wizard mode,
 * locks every column except _Contador and _Numero. On Load, rows whose counter is flagged not
 * visible are hidden. ValidateInvoiceCounters passes one row or all rows through
 * CheckInvoiceCounters, which records the offending companies in an InvoiceCountersParameters. It
 * then turns that record into a Spanish message and a go/no-go flag.
 */
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;



namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class AsistenteContadores : UserControl
    {
        /// <summary>
        /// Reads and writes the embedded grid's own flag; this control keeps no copy, so the two
        /// values cannot drift apart.
        /// </summary>
        public bool _ActualizarConfig
        {
            get { return manteGridContadores1._ActualizarConfig; }
            set { manteGridContadores1._ActualizarConfig = value; }
        }

        public AsistenteContadores()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates manteGridContadores1; run earlier
            // it would dereference a null grid.
            ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            // The counter list comes from the shared static configuration, not from a parameter,
            // so every instance of this control shows the same list.
            manteGridContadores1._Contadores = Config._GrupoEmpConfig._Contadores;
            
            // Column rules apply only while the configuration is being shown in the wizard; in any
            // other mode the grid keeps its own column settings.
            if (Config._GrupoEmpConfig._VisualizandoEn == GrupoEmpConfig.VisualizarEn.Asistente)
            {
              
                foreach (DataGridViewColumn columna in manteGridContadores1._Grid.Columns)
                {
                    if (columna.DataPropertyName == "_Nombre")
                    {
                        columna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                    
                    // Only the _Contador and _Numero columns stay editable; for example, _Nombre
                    // ends up both Fill-sized and read-only.
                    if (columna.DataPropertyName != "_Contador" &&
                        columna.DataPropertyName != "_Numero")
                    {
                        columna.ReadOnly = true;
                    }                        

                    if (columna.DataPropertyName == "_Numero")
                    {
                        columna.Visible = true;
                    }
                }

            }           

        }


        private void FiltrarGrid()
        {
            // A DataGridView refuses to hide the row holding the current cell, so the current cell
            // is cleared first; without this, hiding the selected row would throw.
            manteGridContadores1._Grid.CurrentCell = null;
            foreach (DataGridViewRow row in manteGridContadores1._Grid.Rows)
            {
                string nomCont = ((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Nombre;
                // Rows are only hidden here, never shown again. The cast assumes every row is
                // bound to a Contador; a row bound to anything else would throw
                // InvalidCastException.
                if (!((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Visible)
                {
                    row.Visible = false;                    
                }
            }
        }


        /// <summary>
        /// Only rows whose _Campo is "factuven" or "ivasopor" and whose _Contador equals 2 are
        /// checked. For those rows the data layer is queried with the field name and a digit limit,
        /// and any company returned sets parameters.Resultado to false. Since only those two fields
        /// reach this point, esContFacturaRect is true exactly for "ivasopor", which is queried
        /// with 7 against 8 for "factuven".
        /// </summary>
        private void CheckInvoiceCounters(InvoiceCountersParameters parameters,
                                           DataGridViewRow row)
        {
            if (((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Campo == "factuven" ||
                ((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Campo == "ivasopor")
            {
                if (((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Contador == 2)
                {
                    // por defecto el contador de ventas está por letra, comprobar si existen empresas con contador compartido, por posible inconsistencia
                    // facturas de ventas
                    GrupoEmpConfig.Contadores.Contador contador = (GrupoEmpConfig.Contadores.Contador)row.DataBoundItem;
                    List<string> empresasConta;                          
                    bool esContFacturaRect = ((GrupoEmpConfig.Contadores.Contador)row.DataBoundItem)._Campo != "factuven"; // mirar numero digitos empresa con configuración del contador
                    if (esContFacturaRect)
                    {
                        empresasConta = manteGridContadores1._UserControlsDA.GetEmpresasContadorFacturasSuperaDigitos(7, contador._Campo); // más de 7
                    }
                    else
                    {
                        empresasConta = manteGridContadores1._UserControlsDA.GetEmpresasContadorFacturasSuperaDigitos(8, contador._Campo); // más de 8  
                    }
                    
                    // A null or empty list leaves parameters untouched. If two rows share the same
                    // _Campo, the later row overwrites the names and the count, but Resultado
                    // stays false once set.
                    if (empresasConta != null && empresasConta.Count > 0)
                    {
                        // Example: companies A and B give "A, B" and a count of 2, and that count
                        // later selects the plural wording.
                        string resultado = string.Join(", ", empresasConta);

                        if (esContFacturaRect)
                        {
                            parameters.EmpresasFacturasRectificativas = resultado;
                            parameters.NumeroEmpresasFacturaRectificativa = empresasConta.Count;
                        }
                        else
                        {
                            parameters.EmpresasFacturasVenta = resultado;
                            parameters.NumeroEmpresasFacturaVenta = empresasConta.Count;
                        }

                        parameters.Resultado = false; // no se puede continuar
                    }
                }
            }
        }


        /// <summary>
        /// Checks only rowActual when it is given, otherwise every grid row, and returns false if
        /// any checked row found companies. mensaje is assigned only when a count is positive, so
        /// on success the caller's string comes back unchanged.
        /// </summary>
        public bool ValidateInvoiceCounters(ref string mensaje, DataGridViewRow rowActual = null)
        {
            bool resultado = false;

            InvoiceCountersParameters parameters = new InvoiceCountersParameters();

            if (rowActual == null)
            {
                foreach (DataGridViewRow row in manteGridContadores1._Grid.Rows)
                {
                    CheckInvoiceCounters(parameters, row);
                }
            }
            else
                CheckInvoiceCounters(parameters, rowActual);

            resultado = parameters.Resultado;

            // When both kinds fail, the sales sentence is written first, and the closing
            // "Imposible continuar" advice is appended only once, after the rectificative
            // sentence.
            if (parameters.NumeroEmpresasFacturaVenta > 0 && parameters.NumeroEmpresasFacturaRectificativa > 0)
            {
                // The wording is chosen by count: 1 gives "La empresa ... tiene", while 2 or more
                // give "Las empresas ... tienen".
                if (parameters.NumeroEmpresasFacturaVenta == 1)
                    mensaje = "La empresa: " + parameters.EmpresasFacturasVenta + ", tiene un contador para facturas de venta que supera los 8 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine;
                else
                    mensaje = "Las empresas: " + parameters.EmpresasFacturasVenta + ", tienen un contador para facturas de venta que supera los 8 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine;

                if (parameters.NumeroEmpresasFacturaRectificativa == 1)
                    mensaje = mensaje + "La empresa: " + parameters.EmpresasFacturasRectificativas + ", tiene un contador para facturas rectificativas que supera los 7 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                                        "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                                        "Seleccione otro valor para iniciar el contador de facturas de ventas y rectificativas para nuevo ejercicio.";
                else
                    mensaje = mensaje + "Las empresas: " + parameters.EmpresasFacturasRectificativas + ", tienen un contador para facturas rectificativas que supera los 7 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                                                      "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                                                      "Seleccione otro valor para iniciar el contador de facturas de ventas y rectificativas para nuevo ejercicio.";

            }
            else if (parameters.NumeroEmpresasFacturaVenta > 0)
            {
                if (parameters.NumeroEmpresasFacturaVenta == 1)
                    mensaje = "La empresa: " + parameters.EmpresasFacturasVenta + ", tiene un contador para facturas de venta que supera los 8 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                              "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                              "Seleccione otro valor para iniciar el contador de facturas de ventas para nuevo ejercicio.";
                else
                    mensaje = "Las empresas: " + parameters.EmpresasFacturasVenta + ", tienen un contador para facturas de venta que supera los 8 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                              "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                              "Seleccione otro valor para iniciar el contador de facturas de ventas para nuevo ejercicio.";
            }
            else if (parameters.NumeroEmpresasFacturaRectificativa > 0)
            {
                if (parameters.NumeroEmpresasFacturaRectificativa == 1)
                    mensaje = "La empresa: " + parameters.EmpresasFacturasRectificativas + ", tiene un contador para facturas rectificativas que supera los 7 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                              "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                              "Seleccione otro valor para iniciar el contador de facturas rectificativas para nuevo ejercicio.";
                else
                    mensaje = "Las empresas: " + parameters.EmpresasFacturasRectificativas + ", tienen un contador para facturas rectificativas que supera los 7 dígitos, en Empresa/Contadores/Ventas." + Environment.NewLine + Environment.NewLine +
                              "Imposible continuar con el contador del año anterior." + Environment.NewLine + Environment.NewLine +
                              "Seleccione otro valor para iniciar el contador de facturas rectificativas para nuevo ejercicio.";
            }

            return resultado;
        }



        /// <summary>
        /// Hiding waits for Load rather than running in the constructor, and it reads each row's
        /// _Visible flag as it stands at that moment.
        /// </summary>
        private void AsistenteContadores_Load(object sender, EventArgs e)
        {
            FiltrarGrid();
        }
    }


    /// <summary>
    /// Collects the outcome of CheckInvoiceCounters across rows: names and counts for each invoice
    /// kind, and a flag that starts true and is only ever set to false.
    /// </summary>
    internal class InvoiceCountersParameters
    {
        public string EmpresasFacturasVenta { get; set; } = null;
        public string EmpresasFacturasRectificativas { get; set; } = null;
        public int NumeroEmpresasFacturaVenta { get; set; } = 0;
        public int NumeroEmpresasFacturaRectificativa { get; set; } = 0;
        public bool Resultado { get; set; } = true; // por defecto ok, se puede continuar

    }

}
