/*
 * Lets the user pick a source and a destination company and copy access rights between them,
 * either for every user or only for `_oUsuario`. Both constructors build the designer controls
 * first, then `Preparar_Formulario` arranges the layout, filters the source company list through
 * `_oUsuario` and wires the events. On Aceptar the form checks both codes and rejects equal ones.
 * It then hands the copy to `_oUsuario._Copiar_Accesos_Empresa` and reports the outcome in a
 * message box. Validation errors go either to `_oErrorProvider` or to warning boxes, depending on
 * `_lUsarErrorProvider`.
 */
using System;
using System.Data;
using System.Linq;
using brinoria.objetos.UserControls;
using brinoria.usuario;

namespace brinoria.usuario.Forms
{	
	#region FormCopiarAccesosFakturam
	/// <summary>
	/// Formulario para copiar accesos entre empresas
	/// </summary>
	public partial class frmCopiarAccesosEmpresa : brinoria.formul.Forms.FormDialog
	{
		#region Fields

        /// <summary>
        /// Chooses how validation errors are shown: true marks the offending control through
        /// `_oErrorProvider`, false shows a warning message box instead.
        /// </summary>
        private bool _lUsarErrorProvider = true;
        /// <summary>
        /// Default instance used by the parameterless constructor; the other constructor replaces
        /// it before anything reads it.
        /// </summary>
        private Usuario _oUsuario = new Usuario();

		#endregion

		#region Constructor

        /// <summary>
        /// Constructor por defecto. Este construtor debe existir para evitar problemas con visual Studio
        /// </summary>
        public frmCopiarAccesosEmpresa()
        {
            // Must run before `Preparar_Formulario`, which moves the designer-created buttons and
            // configures the company textboxes.
            InitializeComponent();
            this.Preparar_Formulario();
        }

        /// <summary>
        /// Constructor que permite fijar el usuario y la empresa de origen.
        /// </summary>
        /// <param name="toUsuario">Usuario</param>
        /// <param name="tcCodEmp">Código de la empresa de origen. Si no se especifica se
        /// seleccionará la empresa actual.</param>
        public frmCopiarAccesosEmpresa(Usuario toUsuario, string tcCodEmp)
        {
            InitializeComponent();

            // Assigned before `Preparar_Formulario` so that the company filter and the explanatory
            // label use this user and not the default instance.
            this._oUsuario = toUsuario;
            this.Preparar_Formulario();

            // Fijamos la empresa de origen.
            if (!string.IsNullOrWhiteSpace(tcCodEmp) &&
                this.txtEmpresaOrigen._Browser_Datatable_Personalizado.AsEnumerable()
                    .Count(loEle => loEle.Field<string>("codigo") == tcCodEmp) > 0)
            {
                // Reached only when the code is non-blank and at least one row of the origin's
                // already filtered table has exactly that `codigo`. A code missing from that table
                // leaves the origin as it was.
                this.txtEmpresaOrigen._Codigo = tcCodEmp;
            }
        }

        /// <summary>
        /// Inicia las variables del formulario.
        /// </summary>
        private void Preparar_Formulario()
        {
            // The base form's buttons are moved into a right-docked, right-to-left flow panel
            // added last to the top-down main panel, so they sit below the company panel. Because
            // the flow runs right to left, Salir ends up rightmost and Aceptar leftmost.
            brinoria.objetos.ewFlowLayoutPanel oPanelFlow = new brinoria.objetos.ewFlowLayoutPanel();
            oPanelFlow.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            oPanelFlow.AutoSize = true;
            oPanelFlow.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            oPanelFlow.Dock = System.Windows.Forms.DockStyle.Right;
            oPanelFlow.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            oPanelFlow.Margin = new System.Windows.Forms.Padding(0);

            oPanelFlow.Controls.Add(this.btSalir1);
            oPanelFlow.Controls.Add(this.btDocCancelar1);
            oPanelFlow.Controls.Add(this.btDocAceptar1);

            this._oFlowPpal.Controls.Add(oPanelFlow);

            // The form grows or shrinks to fit the main flow panel and the button row.
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.AutoSize = true;

            // Fijamos los atributos de los textbox de búsqueda de empresas
            this.txtEmpresaOrigen._IncluirEmpresaActual = true;
            this.txtEmpresaOrigen._FiltrarResultados = false;
            this.txtEmpresaOrigen._IncluirEmpresasConsolidadas = true;
            // Passes the origin's browse table and its `codigo` column to the user's filter. The
            // destination table gets no such call, and the constructor's code lookup runs against
            // this filtered table.
            this._oUsuario._Filtrar_Empresas(this.txtEmpresaOrigen._Browser_Datatable_Personalizado, 
                "codigo", "");

            this.txtEmpresaDestino._IncluirEmpresaActual = true;
            this.txtEmpresaDestino._FiltrarResultados = false;
            this.txtEmpresaDestino._IncluirEmpresasConsolidadas = true;


            // `ewrbtActual` starts checked, so the label initially names the current user.
            this._Update_label_Usuarios(this.ewrbtTodos.Checked);

            // Handlers are attached only at run time so the designer does not fire them.
            if (!this.DesignMode)
			{
                this.txtEmpresaOrigen._Codigo_Cambiado += () =>
                    Evento_txtEmpresa__Codigo_Cambiado(this.txtEmpresaOrigen);
                this.txtEmpresaDestino._Codigo_Cambiado += () =>
                    Evento_txtEmpresa__Codigo_Cambiado(this.txtEmpresaDestino);

				// One handler is enough: switching between the two radio buttons in
				// `oPanelOpciones` always changes `ewrbtActual`'s checked state.
				this.ewrbtActual.CheckedChanged += new System.EventHandler(this.Evento_RadioButton_CheckedChanged);
			}

			// Fixed-size dialog with no maximise or minimise.
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this._MenuOpcionesBoton = false;
		}
        #endregion

		#region Events

		/// <summary>
		/// Cancelar
		/// </summary>
		private void btDocCancelar1_Click(object sender, System.EventArgs e)
		{
			// Closes without copying anything.
			this.Close();
		}

		/// <summary>
		/// Aceptar
		/// </summary>
		private void btDocAceptar1_Click(object sender, System.EventArgs e)
		{
            // Both company checks run before returning, so a missing origin and a missing
            // destination are reported together. This flag remembers whether either one failed.
            bool llContinuar = true;
            string lcMensaje = string.Empty;

            // Comprobamos que la empresa origen no guarde error.
            if (string.IsNullOrWhiteSpace(this.txtEmpresaOrigen._Codigo))
            {
                lcMensaje = "No se ha especificado empresa origen.";
                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(this.txtEmpresaOrigen, lcMensaje);
                }
                else
                {
                    this._MessageBox(lcMensaje, "Copia de accesos",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }

                llContinuar = false;
            }
            else if (this._lUsarErrorProvider)
            {
                // Clears an error left from an earlier attempt once the origin is filled in.
                this._oErrorProvider.SetError(this.txtEmpresaOrigen, string.Empty);
            }

            // Comprobamos que la empresa destino esté fijada
            if (string.IsNullOrWhiteSpace(this.txtEmpresaDestino._Codigo))
            {
                lcMensaje = "No se ha especificado empresa destino.";
                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(this.txtEmpresaDestino, lcMensaje);
                }
                else
                {
                    this._MessageBox(lcMensaje, "Copia de accesos",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Warning,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }

                llContinuar = false;
            }
            else if (this._lUsarErrorProvider)
            {
                this._oErrorProvider.SetError(this.txtEmpresaDestino, string.Empty);
            }

            // Comprobamos cuestiones que invalidan la copia.
            if (llContinuar)
            {
                // `TrimEnd(null)` strips trailing whitespace, so `"1 "` and `"1"` count as the
                // same company. The error is placed on the destination control, and the method
                // returns without copying.
                if (this.txtEmpresaOrigen._Codigo.TrimEnd(null) ==
                    this.txtEmpresaDestino._Codigo.TrimEnd(null))
                {
                    lcMensaje = "La empresa origen y destino son la misma.";
                    if (this._lUsarErrorProvider)
                    {
                        this._oErrorProvider.SetError(this.txtEmpresaDestino, lcMensaje);
                    }
                    else
                    {
                        this._MessageBox(lcMensaje, "Copia de accesos",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning,
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }

                    llContinuar = false;

                    return;
                }

                // Clears any earlier "same company" error before the copy runs.
                if (this._lUsarErrorProvider)
                {
                    this._oErrorProvider.SetError(this.txtEmpresaDestino, string.Empty);
                }

                // Procesamos la copia.
                llContinuar = _oUsuario._Copiar_Accesos_Empresa(
                    this.txtEmpresaOrigen._Codigo, this.txtEmpresaDestino._Codigo, this.ewrbtTodos.Checked);

                // `llContinuar` now holds the copy result. `ewrbtTodos.Checked` selects copying
                // for all users rather than only `_oUsuario`.
                if (llContinuar)
                {
                    this._MessageBox("Proceso terminado correctamente.", "Copia de accesos",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Information,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                else
                {
                    this._MessageBox("No se han podido copiar los accesos.", "Copia de accesos",
                        System.Windows.Forms.MessageBoxButtons.OK,
                        System.Windows.Forms.MessageBoxIcon.Error,
                        System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
            }
		}

        /// <summary>
        /// Actualiza el texto explicativo acerca del comportamiento del formulario
        /// respecto a los usuarios.
        /// </summary>
        /// <param name="tlTodos">Si va a copiar los accesos de todos.</param>
        private void _Update_label_Usuarios(bool tlTodos)
        {
            // `tlTodos` comes from `ewrbtTodos.Checked`; false means only `_oUsuario` is affected.
            if (tlTodos)
            {
                this.ewlblNombreUsuario.Text = "Se copiarán los accesos de todos los usuarios";
            }
            else
            {
                // Shows `_oUsuario._Codigo`, so it reflects the user given to the constructor.
                this.ewlblNombreUsuario.Text = string.Format("Se copiarán los accesos del usuario {0}", 
                    _oUsuario._Codigo);
            }
        }

        /// <summary>
        /// Cuando se hace click en algún radiobutton.
        /// </summary>
        private void Evento_RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Rebuilds the explanatory text whenever the option changes.
            this._Update_label_Usuarios(this.ewrbtTodos.Checked);
        }

        /// <summary>
        /// Al cambiar el código
        /// </summary>
        private void Evento_txtEmpresa__Codigo_Cambiado(brinoria.txtbox.UserControls.txtEmpresa toControl)
        {
            // Only clears the error; blanking a code raises no error until Aceptar is pressed
            // again.
            if (!string.IsNullOrWhiteSpace(toControl._Codigo))
            {
                this._oErrorProvider.SetError(toControl, string.Empty);
            }
        }

        #endregion
	}
	#endregion
}
