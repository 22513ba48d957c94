/*
 * Builds one wizard step that lists every available role as an administrative-centre line and
 * checks that the lines are complete before the wizard moves on. OnLoad creates the assistant
 * collection, adds one line per role and fills it from the invoice's own line for that role or, if
 * there is none, with only the role, company and client. When the invoice's collection has no grid
 * yet, OnLoad binds the assistant to the embedded page's grid. _ValidaSiguiente depends on that
 * collection, so it has to run after the control has loaded.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.docsven;
using brinoria.interficies;
using System.Collections.Generic;

namespace brinoria.cliente.UserControls
{
    public partial class FacturaEAsistenteCentrosAdministrativos : UserControl
    {

        /// <summary>
        /// Invoice passed to the constructor. It supplies the existing role lines, the company and
        /// the client code used as defaults.
        /// </summary>
        private obveVanFRA _oDocumento;
        /// <summary>
        /// Created in OnLoad, so it stays null until the control is loaded.
        /// </summary>
        private CentrosAdministrativosAsistente _oCentrosAdministrativos;


        /// <summary>
        /// Exposes the lines checked by _ValidaSiguiente. It is null before OnLoad runs.
        /// </summary>
        public CentrosAdministrativosAsistente _CentrosAdministrativos
        {
            get { return _oCentrosAdministrativos; }
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>        
        public FacturaEAsistenteCentrosAdministrativos(obveVanFRA toDocumento)
        {
            this.InitializeComponent();

            this._oDocumento = toDocumento;            
        }

        /// <summary>
        /// Constructor de la clase
        /// </summary>        
        public FacturaEAsistenteCentrosAdministrativos(obveVanFRA toDocumento, bool tbShowInfo) : this(toDocumento)
        {
            // Passing false hides the panel in the first table row that holds the title and the
            // instructions.
            this.ewPanelInfo.Visible = tbShowInfo;
        }
              
        /// <summary>
        /// Obtén un CentroAdministrativoLinea de la misma clase pero con los campos cargados para una línea específica e indica si existe.
        /// </summary>
        /// <param name="tcCodigo">Código del rol en cuestión.</param>
        /// <param name="toLin">Línea actual.</param>
        /// <returns></returns>
        private bool _GetRolDocument(string tcCodigo, ref CentroAdministrativoLineaFactura toLin)
        {
            // Only the first line with a matching role is used; any later duplicates for that role
            // are ignored.
            CentroAdministrativoLineaFactura loLinDoc = _oDocumento._CentrosAdministrativos._Items.Where(loLin => loLin._Rol == tcCodigo).FirstOrDefault();
            if (loLinDoc != null)
            {
                // Copies the found line's fields into the object passed in. The caller's line
                // object is filled in place and not replaced.
                toLin._Clonar(loLinDoc);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Método Load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Crear asistente con las roles actuales del cliente
            _oCentrosAdministrativos = new CentrosAdministrativosAsistente(this._oDocumento);

            string lcRol;
            CentroAdministrativoLineaFactura loLin;

            // Each role row gives one new line; its role code is read from the "codigo" column.
            foreach (System.Data.DataRow loRow in Roles._ObtenerRoles().AsEnumerable())
            {
                // The line comes from the assistant's _NewItem and is then completed in place.
                loLin = _oCentrosAdministrativos._NewItem(-1);

                lcRol = Convert.ToString(loRow["codigo"]);
                // For a role the invoice does not have yet, only the role, company and client code
                // are set, so the address fields stay empty until the user fills them in.
                if (!_GetRolDocument(lcRol, ref loLin))
                {
                    loLin._Rol = lcRol;
                    loLin._Empresa = this._oDocumento._Empresa;
                    loLin._Cliente = this._oDocumento._Cabecera._Cliente;
                }
            }

            // The grid is hooked up and the page initialised in wizard mode only when the
            // invoice's collection has no grid of its own.
            if (this._oDocumento._CentrosAdministrativos._Grid == null)
            {
                this._oCentrosAdministrativos._Grid = this.paginaCentrosAdministrativos1._Grid;
                this.paginaCentrosAdministrativos1._Inicializar(this._oDocumento._Cabecera._oCliente, PaginaCentrosAdministrativos.Tipo.Asistente);         
            }
            
        }

        /// <summary>
        /// Mensaje de error para el asistente
        /// </summary>
        public string _ErrorMessage { get; set; }

        /// <summary>
        /// Método de comprobación del control.
        /// </summary>
        /// <returns></returns>
        public bool _ValidaSiguiente()
        {
            CentroAdministrativoLineaFactura loLin;
            string lcColumna = "";
            string lcFaltan;
            List<string> lcColumnasPorValidar = new List<string>();

            // Collects every line that fails _ValidaLinea, but only the first of them is reported
            // and focused.
            List<CentroAdministrativoLineaFactura> laFacturasLinea = _CentrosAdministrativos.Select(f => (CentroAdministrativoLineaFactura)f).Where(f => !f._ValidaLinea()).ToList();

            if (laFacturasLinea.Count > 0)
            {
                loLin = laFacturasLinea.First();

                // Checks the fields in grid order. lcColumna keeps the first empty field's
                // property name, used as the column to focus. Every empty field adds its Spanish
                // label to the message list.
                if (string.IsNullOrWhiteSpace(loLin._Codcentro))
                {
                    lcColumna = "_Codcentro";
                    lcColumnasPorValidar.Add("centro");
                }
                if (string.IsNullOrWhiteSpace(loLin._Descripcion))
                {
                    if (string.IsNullOrWhiteSpace(lcColumna))
                    {
                        lcColumna = "_Descripcion";
                    }
                    lcColumnasPorValidar.Add("descripción");
                }
                if (string.IsNullOrWhiteSpace(loLin._Direccion))
                {
                    if (string.IsNullOrWhiteSpace(lcColumna))
                    {
                        lcColumna = "_Direccion";
                    }
                    lcColumnasPorValidar.Add("dirección");
                }
                if (string.IsNullOrWhiteSpace(loLin._Poblacion))
                {
                    if (string.IsNullOrWhiteSpace(lcColumna))
                    {
                        lcColumna = "_Poblacion";
                    }
                    lcColumnasPorValidar.Add("población");
                }
                if (string.IsNullOrWhiteSpace(loLin._Provincia))
                {
                    if (string.IsNullOrWhiteSpace(lcColumna))
                    {
                        lcColumna = "_Provincia";
                    }
                    lcColumnasPorValidar.Add("provincia");
                }
                if (string.IsNullOrWhiteSpace(loLin._CodPost))
                {
                    if (string.IsNullOrWhiteSpace(lcColumna))
                    {
                        lcColumna = "_CodPost";
                    }
                    lcColumnasPorValidar.Add("código postal");
                }
                if (string.IsNullOrWhiteSpace(loLin._Pais))
                {
                    if (string.IsNullOrWhiteSpace(lcColumna))
                    {
                        lcColumna = "_Pais";
                    }
                    lcColumnasPorValidar.Add("país");
                }

                // String para mostrar en el error de validación.
                if (lcColumnasPorValidar.Count > 1)
                {
                    lcFaltan = string.Join(", ", lcColumnasPorValidar);
                    // Turns the last comma into " y ". For example,
                    // ["centro","descripción","país"] joins to "centro, descripción, país", which
                    // becomes "centro, descripción y país".
                    lcFaltan = lcFaltan.Substring(0, lcFaltan.LastIndexOf(",")) + " y " + lcColumnasPorValidar.Last();
                }
                else
                {
                    lcFaltan = lcColumnasPorValidar.First();
                }

                // Pintar el error y ponerlo en foco haciendo cambiar la pestaña actual a la de centros administrativos.
                if (this.paginaCentrosAdministrativos1._Grid._Grid.InvokeRequired)
                {
                    // When called off the grid's UI thread, the focus change is marshalled to that
                    // thread with Invoke, which waits for it to finish.
                    this.paginaCentrosAdministrativos1._Grid._Grid.Invoke(new MethodInvoker(() => { _SetFocus(loLin, lcColumna); }));
                }
                else
                {
                    _SetFocus(loLin, lcColumna);
                }

                // Names the role by _ComboRol and lists the missing fields. A non-empty message is
                // what makes the method return false.
                this._ErrorMessage = "El rol " + loLin._ComboRol + " está incompleto, debe informar los campos obligatorios (" + lcFaltan + ").";
            }
            else
            {
                this._ErrorMessage = "";
            }
                     

            return string.IsNullOrEmpty(this._ErrorMessage);
        }

        private void _SetFocus(CentroAdministrativoLineaFactura toLin, string tcColumna)
        {
            try
            {
                // Finds the row bound to this same line object and makes the cell of the named
                // column current. Any exception is swallowed, so a failed focus change does not
                // stop validation from returning.
                foreach (System.Windows.Forms.DataGridViewRow r in this.paginaCentrosAdministrativos1._Grid._Grid.Rows)
                {
                    if (r.DataBoundItem == toLin)
                    {
                        this.paginaCentrosAdministrativos1._Grid._Grid.CurrentCell = r.Cells[tcColumna];
                        break;
                    }
                }
            }
            catch
            {}
        }

        /// <summary>
        /// Muestra el cliente actual en el mante
        /// </summary>        
        private void ewVerCliente_Click(object sender, EventArgs e)
        {
            // Opens the client maintenance for the invoice's client through a maintenance button.
            // The button is disposed when the click has been handled.
            using (brinoria.botones.btManteClientes loBoton = new brinoria.botones.btManteClientes())
            {
                loBoton._Codigo = this._oDocumento._Cabecera._Cliente;
                loBoton._ShowDialog = true;
                loBoton.PerformClick();
            }
        }
    }
}
