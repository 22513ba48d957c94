/*
 * Hosts a sequence of step forms as borderless MDI children inside one dialog and moves between
 * them with Previous, Next and a combined Cancel/Finish/Restart button. The step class names in
 * wizardFormClasses are checked on Load. Each step form is created by reflection the first time
 * its step is entered and then cached in wizardStepForms, so revisiting a step reuses the same
 * instance and its state. SetWizardStep drives every move: LeavingWizardStep may veto or redirect
 * it, the new form is shown and the dialog resized around it, the previous form is hidden, and
 * EnteringWizardStep is raised. Step forms reach the manager only through IWizardStepForm events
 * that enable or disable the navigation buttons, and closing is filtered in FormClosing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    /// <summary>
    /// Raised by a step form with true or false to enable or disable the matching navigation
    /// button; the manager's handlers ignore sender.
    /// </summary>
    public delegate void FormReadyToChangeWizardStep(object sender, bool isReadyToChangeWizardStep);

    /// <summary>
    /// Every step class must implement this and derive from Form to pass ValidateWizardFormClasses.
    /// GetWindowTitle supplies the dialog caption each time the step is shown; IsPossibleToContinue
    /// is not called by the manager.
    /// </summary>
    public interface IWizardStepForm
    {
        string GetWindowTitle();
        bool IsPossibleToContinue();
        event FormReadyToChangeWizardStep FormReadyForNextStep;
        event FormReadyToChangeWizardStep FormReadyForPreviousStep; 
    }
}



namespace CallaBex.AutoUpdateClient.Configuration.UI
{
    public partial class WizardManagerForm : Form
    {
        /// <summary>
        /// Handlers get the index being left and may rewrite nexWizardStepIndex to redirect the
        /// move or set cancel to true to stay put. Not raised for the first step, while
        /// currentWizardStepIndex is still -1.
        /// </summary>
        public delegate void OnLeavingWizardStep(object sender, int wizardStepIndex, ref int nexWizardStepIndex, ref bool cancel);
        public delegate void OnEnteringWizardStep(object sender, int wizardStepIndex);
        public delegate void OnRestartingWizard();
        public delegate void OnCancelWizard();
        public event OnLeavingWizardStep LeavingWizardStep = null;
        public event OnEnteringWizardStep EnteringWizardStep = null;
        /// <summary>
        /// RestartingWizard is raised only by the Terminate button on the last step of a cyclic
        /// wizard; with no subscriber that button closes the form instead.
        /// </summary>
        public event OnRestartingWizard RestartingWizard = null;
        public event OnCancelWizard CancelWizard = null;

        private bool _cyclicWizard;
        private bool _showCancelButton;
        /// <summary>
        /// One slot per class name, null until that step is first entered; allocated on Load.
        /// </summary>
        private Form[] wizardStepForms;
        public string[] _wizardFormClasses;
        /// <summary>
        /// -1 means no step has been shown yet.
        /// </summary>
        public int currentWizardStepIndex;
        public IWizardStepForm currentWizardStepForm;
        public string cancelMessage;
        /// <summary>
        /// Extra height added above the step form when SetWizardStep sizes the dialog.
        /// </summary>
        public int topFormsOffset;
        private bool _cancelButtonPressed;

        /// <summary>
        /// Lista de las clases que implementan los distintos pasos del asistente.
        /// Todas deben de implementar la interfaz IWizardStepForm.
        /// </summary>
        public string[] wizardFormClasses
        {
            get { return _wizardFormClasses; }
            set 
            {
                // The cache is resized only once it exists, that is after Load; a list set before
                // Load is used as is when Load allocates the cache.
                _wizardFormClasses = value;

                if (value != null && wizardStepForms != null && value.Length != wizardStepForms.Length)
                {
                    ReSizeWizardFormArray(value);
                }
            }
        }

        public bool cyclicWizard
        {
            get
            {
                return _cyclicWizard;
            }
            set
            {
                _cyclicWizard = value;
                // UpdateButtonStates reads the bounds of wizardFormClasses, so this setter needs
                // the class list already assigned; the constructor writes the backing field
                // directly to avoid that.
                UpdateButtonStates(currentWizardStepIndex);
            }
        }

        public bool ShowCancelButton
        {
            get
            {
                return _showCancelButton;
            }
            set
            {
                _showCancelButton = value;
                UpdateButtonStates(currentWizardStepIndex);
            }
        }

        /// <summary>
        /// Only the button panel takes this color; code reaching the property through a Form
        /// reference gets the base Form.BackColor, because this member hides rather than overrides
        /// it.
        /// </summary>
        public new Color BackColor
        {
            get { return pnlBotones.BackColor; }
            set { pnlBotones.BackColor = value; }
        }

        public override Image BackgroundImage
        {
            get { return pnlBotones.BackgroundImage; }
            set { pnlBotones.BackgroundImage = value; }
        }

        /// <summary>
        /// Set in btnTerminateCancel_Click before Close is called, so it is true even when
        /// FormClosing then keeps the form open.
        /// </summary>
        public bool CancelButtonPressed
        {
            get
            {
                return _cancelButtonPressed;
            }
        }

        #region Constructor
        /// <summary>
        /// Making the form an MDI container adds an MdiClient child, which the loop below finds so
        /// its sunken border can be removed.
        /// </summary>
        public WizardManagerForm()
        {
            InitializeComponent();

            wizardFormClasses = null;
            currentWizardStepIndex = -1;

            // Must precede the loop, since the MdiClient searched for only exists once this is
            // true.
            this.IsMdiContainer = true;
            this.cancelMessage = "¿Está seguro que desea cancelar el proceso?";
            this.topFormsOffset = 0;
            this._cyclicWizard = false;
            this._showCancelButton = true;

            MdiClient ctlMDI = null;

            //Elimino el borde del MdiClient
            for (int i = 0; i < this.Controls.Count; i++)
            {
                // Trato de asignar el control como un MdiClient:
                ctlMDI = this.Controls[i] as MdiClient;

                // Si la asignación es exitosa, continuo con el resto de la implementación:
                if (ctlMDI != null)
                {
                    // Cambio el área de dibujado del control a sólo el área cliente:
                    int lngStyle = GetWindowLong(ctlMDI.Handle, GWL_STYLE);
                    int lngExStyle = GetWindowLong(ctlMDI.Handle, GWL_EXSTYLE);

                    // Clears WS_BORDER from the normal style and WS_EX_CLIENTEDGE from the
                    // extended style, leaving every other bit as read.
                    lngStyle = lngStyle & ~(WS_BORDER);
                    lngExStyle = lngExStyle & ~(WS_EX_CLIENTEDGE);

                    // The new styles take effect only after the SetWindowPos call with
                    // SWP_FRAMECHANGED, which makes the window recalculate its frame while the
                    // no-move, no-size and no-zorder flags keep its position.
                    SetWindowLong(ctlMDI.Handle, GWL_STYLE, lngStyle);
                    SetWindowLong(ctlMDI.Handle, GWL_EXSTYLE, lngExStyle);

                    // Cambiar la posición para mostrar los cambios de estilo:
                    SetWindowPos(ctlMDI.Handle,
                    IntPtr.Zero,
                    0, 0, 0, 0,
                    SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER
                    | SWP_NOOWNERZORDER | SWP_NOREDRAW | SWP_FRAMECHANGED);
                    // Stops at the first MdiClient found.
                    break; // Terminar el bucle si fue encontrado el MdiClient
                }
            }
        }
        #endregion

        #region Painting
        private void WizardManagerForm_Paint(object sender, PaintEventArgs e)
        {
            e.Graphics.FillRectangle(Brushes.Red, this.ClientRectangle);
        }
        #endregion


        #region Form Validating
        /// <summary>
        /// Called from Load before any step is created. Each name is resolved with the executing
        /// assembly's full name appended, so a class must be given with its namespace and live in
        /// this same assembly; the interface is matched by simple name.
        /// </summary>
        private void ValidateWizardFormClasses()
        {
            if (wizardFormClasses == null) // Si el array de paginas no fue rellenado  
            {
                throw new NullReferenceException("The array with forms classes has not been created. Please, " +
                    "create it and fill it in the constructor of the inherited class.");// lanzamos la excepcion
            }

            if (wizardFormClasses.Length == 0)// Si el array no tiene nada, lanzamos una excepcion
            {
                throw new RankException("The array of form classes is empty. Please, fill it " +
                    "before continue.");
            }

            foreach (string className in wizardFormClasses) // Recorremos para comprobar que no hay paginas null
            {
                Type formClass = Type.GetType(className + "," + Assembly.GetExecutingAssembly());
                if (formClass == null
                    || formClass.IsSubclassOf(typeof(Form)) == false
                    || formClass.GetInterface("IWizardStepForm") == null) // Si hay alguna null, lanzamos excepcion
                {
                    throw new ArrayTypeMismatchException(className +
                        " is not a propper class type for the wizardFormClasses array");
                }
            }
        }
        #endregion

        #region Form creation
        /// <summary>
        /// Does nothing if the step is already cached. Removes the window chrome so the child looks
        /// like part of the dialog, and uses a manual start position so the Top and Left set in
        /// SetWizardStep hold.
        /// </summary>
        private void CreateWizardStep(int wizardStepIndex)
        {
            if (wizardStepForms[wizardStepIndex] == null)
            {
                Form createdForm = (Form)Activator.CreateInstance(Type.GetType(wizardFormClasses[wizardStepIndex]+","+Assembly.GetExecutingAssembly()));
                
                createdForm.ControlBox = false;
                createdForm.MinimizeBox = false;
                createdForm.MaximizeBox = false;
                createdForm.HelpButton = false;
                createdForm.FormBorderStyle = FormBorderStyle.None;
                createdForm.SuspendLayout();
                AddOwnedForm(createdForm);
                createdForm.MdiParent = this;

                IWizardStepForm step = createdForm as IWizardStepForm;
                // Handlers are attached after construction, so ready events raised inside a step's
                // constructor are not seen; since creation happens once per step, revisiting never
                // attaches them twice.
                step.FormReadyForPreviousStep += new FormReadyToChangeWizardStep(WizardManagerForm_FormReadyForPreviousStep);
                step.FormReadyForNextStep += new FormReadyToChangeWizardStep(WizardManagerForm_FormReadyForNextStep);

                createdForm.StartPosition = FormStartPosition.Manual;

                createdForm.ResumeLayout();



                wizardStepForms[wizardStepIndex] = createdForm;
            }
        }

        /// <summary>
        /// UpdateButtonStates resets Enabled on every step change, so a step's value only lasts if
        /// raised while or after it is entered.
        /// </summary>
        private void WizardManagerForm_FormReadyForNextStep(object sender, bool isReadyToChangeWizardStep)
        {
            btnNext.Enabled = isReadyToChangeWizardStep;
        }

        private void WizardManagerForm_FormReadyForPreviousStep(object sender, bool isReadyToChangeWizardStep)
        {
            btnPrevious.Enabled = isReadyToChangeWizardStep;
        }
        #endregion

        #region Wizard management
        /// <summary>
        /// The index must lie within 0..wizardFormClasses.Length - 1. Example with three steps on
        /// step 1: Next passes 2; a Leaving handler may rewrite it to 0 to jump back, or set cancel
        /// and the call ends with nothing changed.
        /// </summary>
        public void SetWizardStep(int newStepIndex)
        {
            bool cancel = false;
            int readlNewStepIndex = newStepIndex;
            
            if (currentWizardStepIndex != -1 && LeavingWizardStep != null) // si vamos para atrás o para alante...
                LeavingWizardStep(this, currentWizardStepIndex, ref readlNewStepIndex, ref cancel);    // salimos del paso actual

            if (cancel == false)
            {
                this.Cursor = Cursors.WaitCursor;
                
                CreateWizardStep(readlNewStepIndex);

                currentWizardStepForm = wizardStepForms[readlNewStepIndex] as IWizardStepForm;

                wizardStepForms[readlNewStepIndex].Top = 0;
                wizardStepForms[readlNewStepIndex].Left = 0;

                // Buttons are reset before EnteringWizardStep and Show so that ready events the
                // step raises during those calls are the ones kept.
                UpdateButtonStates(readlNewStepIndex);

                int prevWizardStepIndex = currentWizardStepIndex;
                // Updated before EnteringWizardStep so handlers calling GetCurrentStepForm already
                // see the new step.
                currentWizardStepIndex = readlNewStepIndex;
                if (EnteringWizardStep != null)
                    EnteringWizardStep(this, readlNewStepIndex);  // entramos en el otro paso

                //Muestros el nuevo formulario y ocultamos el ultimo.
                this.Height = topFormsOffset + wizardStepForms[readlNewStepIndex].Height + pnlBotones.Height + SystemInformation.CaptionHeight + SystemInformation.FixedFrameBorderSize.Height * 2;
                // The dialog fits the step exactly: a 400x250 step with offset 0 and the 46-pixel
                // panel gives a height of 296 plus the caption and two frame borders, and a width
                // of 400 plus two frame borders.
                this.Width = wizardStepForms[readlNewStepIndex].Width + SystemInformation.FixedFrameBorderSize.Width * 2;
                wizardStepForms[readlNewStepIndex].Show();

                // The old form is hidden only after the new one is shown, so some step is always
                // visible.
                if (prevWizardStepIndex != -1)
                {
                    wizardStepForms[prevWizardStepIndex].Hide();
                }


                this.Text = (wizardStepForms[readlNewStepIndex] as IWizardStepForm).GetWindowTitle();
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Valid only after Load has shown the first step; before that the cache is null and the
        /// index is -1.
        /// </summary>
        public Form GetCurrentStepForm()
        {
            return wizardStepForms[currentWizardStepIndex];
        }

        /// <summary>
        /// Example with three steps: index 0 disables Previous and shows Cancelar; index 2 disables
        /// Next and labels Terminate as Finalizar, or Comenzar when cyclic.
        /// </summary>
        private void UpdateButtonStates(int stepIndex)
        {
            btnPrevious.Enabled = stepIndex > wizardFormClasses.GetLowerBound(0);
            btnNext.Enabled = stepIndex < wizardFormClasses.GetUpperBound(0);

            if (stepIndex == wizardFormClasses.GetUpperBound(0)) // si estamos en la última página
            {
                // On the last step Terminate is enabled regardless of _showCancelButton because it
                // then finishes the wizard.
                btnTerminateCancel.Enabled = true;
                this.ControlBox = _showCancelButton;
            }
            else
            {
                btnTerminateCancel.Enabled = _showCancelButton;
                this.ControlBox = _showCancelButton;
            }

            if (stepIndex == wizardFormClasses.GetUpperBound(0))
            {
                if (_cyclicWizard)
                {
                    btnTerminateCancel.Text = "C&omenzar";
                }
                else
                {
                    btnTerminateCancel.Text = "&Finalizar";
                }
            }
            else
            {
                btnTerminateCancel.Text = "&Cancelar";
            }

            // Buttons are right-aligned to the separator with 12-pixel gaps: with its right edge
            // at 411 and 75-pixel buttons, Terminate sits at 336, Next at 249 and Previous at 162.
            if (btnTerminateCancel.Enabled) // si el botón de "finalizar" está habilitado, lo colocamos en la parte derecha y adaptamos los otros botones.
            {
                btnTerminateCancel.Left = lblSeparator.Right - btnTerminateCancel.Width;
                btnNext.Left = btnTerminateCancel.Left - btnNext.Width - 12;
                btnPrevious.Left = btnNext.Left - btnPrevious.Width - 12;
                btnTerminateCancel.Visible = true;
            }
            else
            {
                // With Terminate hidden, Next moves to 336 and Previous to 249.
                btnNext.Left = lblSeparator.Right - btnNext.Width;
                btnPrevious.Left = btnNext.Left - btnPrevious.Width - 12;
                btnTerminateCancel.Visible = false;
            }

            this.btnPrevious.Invalidate();
            this.btnNext.Invalidate();
            this.btnTerminateCancel.Invalidate();
        }

        /// <summary>
        /// Forms already created at indices that still exist are kept and the rest dropped; e.g.
        /// four cached forms and a three-name list keep the first three.
        /// </summary>
        private void ReSizeWizardFormArray(string[] formClasses)
        {
            Form[] arrTemp = new Form[formClasses.Length];
            int minLength;

            if (formClasses.Length >= wizardStepForms.Length)
                minLength = wizardStepForms.Length;
            else
                minLength = formClasses.Length;
            for (int i = 0; i < minLength; i++)
            {
                arrTemp[i] = wizardStepForms[i];
            }
            wizardStepForms = arrTemp;
        }
        #endregion

        #region Form load event
        /// <summary>
        /// The DesignMode check keeps the designer from validating classes or creating steps; help
        /// visibility and centering run in both modes.
        /// </summary>
        private void WizardManagerForm_Load(object sender, EventArgs e)
        {
            if (this.DesignMode == false)
            {
                ValidateWizardFormClasses();
                wizardStepForms = new Form[wizardFormClasses.Length];

                for (int i = 0; i < wizardFormClasses.Length; i++)
                    wizardStepForms[i] = null;

                // UpdateButtonStates(0) sets the initial state before the first step is shown, so
                // the step's ready events raised while it is shown or entered are kept.
                UpdateButtonStates(0);
                SetWizardStep(0);
            }

            btnHelp.Visible = HelpManager.HelpFileExists();

            this.CenterToScreen();
        }
        #endregion

        #region Buttons event handlers
        private void btnPrevious_Click(object sender, EventArgs e)
        {
            SetWizardStep(currentWizardStepIndex - 1);
        }

        /// <summary>
        /// Moves go through SetWizardStep so LeavingWizardStep handlers can veto or redirect them.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            SetWizardStep(currentWizardStepIndex + 1);
        }

        /// <summary>
        /// On the last step of a cyclic wizard with a subscriber, the form stays open and the
        /// subscriber decides what follows; otherwise Close goes through FormClosing, which before
        /// the last step asks for confirmation.
        /// </summary>
        private void btnTerminateCancel_Click(object sender, EventArgs e)
        {
            if (_cyclicWizard && currentWizardStepIndex == wizardFormClasses.GetUpperBound(0) && RestartingWizard != null)
            {
                RestartingWizard();
            }
            else
            {
                _cancelButtonPressed = true;
                this.Close();
            }
        }
        #endregion

        #region Form Events
        /// <summary>
        /// Starting cancelled means any path that does not explicitly allow the close keeps the
        /// dialog open, including closes from the control box.
        /// </summary>
        private void WizardManagerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;

            // On the last step of a non-cyclic wizard, or of a cyclic one with no RestartingWizard
            // subscriber, closing is allowed without confirmation and still counts as a press of
            // the cancel button. CancelWizard is not raised in this case.
            if (currentWizardStepIndex == wizardFormClasses.GetUpperBound(0) && (!_cyclicWizard || RestartingWizard == null))
            {
                e.Cancel = false;
                this._cancelButtonPressed = true;
            }
            else
            {
                // On the last step of a cyclic wizard with a restart subscriber the condition fails,
                // so the close stays cancelled. When cancelMessage is null or empty, closing before the last step is
                // always refused.
                if (currentWizardStepIndex != wizardFormClasses.GetUpperBound(0)
                    && !String.IsNullOrEmpty(this.cancelMessage)
                    && MessageBox.Show(cancelMessage, "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    e.Cancel = false;
                    this._cancelButtonPressed = true;
                    if (CancelWizard != null)
                    {
                        CancelWizard();
                    }
                }
            }
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            ShowHelp();
        }

        private void WizardConfigurationMainForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            ShowHelp();
        }

        /// <summary>
        /// Protected so derived forms can open the same page; both the Help button and F1 come
        /// here.
        /// </summary>
        protected void ShowHelp()
        {
            HelpManager.ShowHelp(this, "html\\wizard.htm");
        }
        #endregion

        #region Native calls
        /// <summary>
        /// Used only by the constructor to edit the MdiClient's window styles.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetWindowLong(IntPtr hWnd, int Index);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SetWindowLong(IntPtr hWnd, int Index, int Value);

        [System.Runtime.InteropServices.DllImport("user32.dll", ExactSpelling = true, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);
        #endregion

        #region Constants
        /// <summary>
        /// Win32 style indices and SetWindowPos flags passed to the native calls above.
        /// </summary>
        private const int GWL_STYLE = (-16);

        private const int GWL_EXSTYLE = (-20);

        private const int WS_BORDER = 0x00800000;

        private const int WS_EX_CLIENTEDGE = 0x00000200;

        private const uint SWP_NOSIZE = 0x0001;

        private const uint SWP_NOMOVE = 0x0002;

        private const uint SWP_NOZORDER = 0x0004;

        private const uint SWP_NOREDRAW = 0x0008;

        private const uint SWP_NOACTIVATE = 0x0010;

        private const uint SWP_FRAMECHANGED = 0x0020;  /* El estilo de la ventana ha cambiado */

        private const uint SWP_SHOWWINDOW = 0x0040;

        private const uint SWP_HIDEWINDOW = 0x0080;

        private const uint SWP_NOCOPYBITS = 0x0100;

        private const uint SWP_NOOWNERZORDER = 0x0200;  /* No realiza la propagación normal de Z-order */

        private const uint SWP_NOSENDCHANGING = 0x0400;  /* No envía el mensaje WM_WINDOWPOSCHANGING */
        #endregion

        
    }
}
