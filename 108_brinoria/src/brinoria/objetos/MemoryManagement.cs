/*
 * Shows memory figures for the running process and the machine, and runs repeated
 * create-and-release loops over chosen form, control and business types to see how those figures
 * move. DisplayMemory reads private bytes, working set and GC heap size, converts each to KB and
 * compares it with the value kept from the previous refresh to show a coloured change, while
 * machine physical and virtual memory come from ComputerInfo. A test run goes button click,
 * StartTest, a loop that builds and releases instances while RefreshInstancias moves a counter,
 * then EndTest, which reports and redisplays. The MemoryS50 helper used by StartTest, EndTest and
 * the GC.Collect button is only assigned in OnHandleCreated, so those paths need the handle to
 * exist first.
 */
using Microsoft.VisualBasic.Devices;
using brinoria.botones;
using brinoria.cliente;
using brinoria.cliente.Forms;
using brinoria.contabilidad;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.docsven.UserControls;
using brinoria.formul;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.objetos.Widgets;
using System;
using System.Diagnostics;
using System.Windows.Forms;
using brinoria.tools;

namespace brinoria.objetos
{
    public partial class MemoryManagement : UserControlIWidgetTitulo
    {
        #region Atributes

        /// <summary>
        /// Helper that performs collections and records start/result data for a test; created in
        /// OnHandleCreated and disposed and nulled in Dispose.
        /// </summary>
        private MemoryS50 _oMemory;
        /// <summary>
        /// Composite format with one section: digits are grouped with the culture's separator, the
        /// trailing 0 makes zero print as "0", and negatives keep their minus sign, e.g. 1234567
        /// prints as "1,234,567" under an English culture.
        /// </summary>
        private const string _cFormat = "{0:###,###,###,##0}";
        /// <summary>
        /// Last private-memory reading in KB; 0 means no earlier reading, which RefresIncrement
        /// treats as "nothing to compare".
        /// </summary>
        private long _nOlBytesMemoriaVirtual = 0L;
        private long _nOlBytesWorking = 0L;
        private long _nOlBytesGC = 0L;
        /// <summary>
        /// Overwritten from the numeric box on every test run; 100 matches that box's initial
        /// value.
        /// </summary>
        private int _nInstancias = 100;
        private int _nInstanciaActual;
        /// <summary>
        /// Total instances expected for the whole run, used only for the "(current / total)"
        /// counter text.
        /// </summary>
        private int _nInstanciasTotales;
        private Stopwatch _oStopwatch = new Stopwatch();


        #endregion Atributes

        #region Public Functions
        /// <summary>
        /// The Click handlers for the test and garbage-collect buttons are attached here, outside
        /// design mode, and detached in Dispose; the GC.Collect button is wired in
        /// InitializeComponent instead.
        /// </summary>
        public MemoryManagement()
        {
            InitializeComponent();

            if (!DesignMode)
                SubscripcionEventos();
        }

        /// <summary>
        /// Widget hooks: deleting, filtering and loading have nothing to do here and report
        /// success.
        /// </summary>
        public bool _Deleting()
        {
            return true;
        }

        public bool _Filtrar(bool tlBefore = false)
        {
            return true;
        }

        public bool _Loading(System.Collections.Generic.Dictionary<string, string> tdictPersonalizado)
        {
            return true;
        }

        /// <summary>
        /// Refresh takes a new memory snapshot; DisplayMemory returns true in every case, so this
        /// does too.
        /// </summary>
        public bool _OnRefresh()
        {
            return DisplayMemory();
        }

        /// <summary>
        /// Each show counts as a refresh, so the changes shown are relative to the previous show or
        /// refresh.
        /// </summary>
        public bool _OnShow()
        {
            return this._OnRefresh();
        }

        /// <summary>
        /// No settings are saved for this widget, so an empty dictionary is returned.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> _Saving()
        {
            return new System.Collections.Generic.Dictionary<string, string>();
        }
        #endregion Public Functions

        #region Private Functions

        private void SubscripcionEventos()
        {
            ewbuttonEjecutartest.Click += EwbuttonEjecutartest_Click;
            ewbuttonGarbageCollect.Click += EwbuttonGarbageCollect_Click;
        }

        private void CancelarSubscripcionEventos()
        {
            ewbuttonEjecutartest.Click -= EwbuttonEjecutartest_Click;
            ewbuttonGarbageCollect.Click -= EwbuttonGarbageCollect_Click;
        }

        /// <summary>
        /// The optional collection runs before _Start is called, so the run begins from a collected
        /// heap when the box is ticked; the description is assigned after _Start.
        /// </summary>
        private void StartTest(string tcDescripcion)
        {
            labelTiempoTest.Visible = true;

            if (ewcheckboxEjecutarGCStart.Checked)
            {
                _oMemory._DoGCCollect();
            }

            _oMemory._Start();
            _oMemory._Descripcion = tcDescripcion;
        }

        /// <summary>
        /// _Result is called twice: once before the optional collection with false as second
        /// argument, and again after DisplayMemory with the "show results" box value, so the
        /// on-screen figures are refreshed between the two calls.
        /// </summary>
        private void EndTest()
        {
            _oMemory._Result(true, false);

            if (ewcheckboxEjecutarGC.Checked)
            {
                _oMemory._DoGCCollect();
            }

            this.DisplayMemory();

            _oMemory._Result(true, ewcheckboxResultados.Checked);
        }

        /// <summary>
        /// Convierto un valor de bytes a Kb
        /// </summary>
        /// <param name="tnBytes"></param>
        /// <returns></returns>
        private long BytesToKB(long tnBytes)
        {
            // Integer division truncates, e.g. 1535 bytes gives 1 KB, so changes under 1 KB can
            // show as no change.
            return tnBytes / 1024L;
        }

        /// <summary>
        /// Metodo que calcula el incremento de memoria durante el proceso
        /// </summary>
        /// <param name="tnValorAnterior"></param>
        /// <param name="tnValorActual"></param>
        private void RefresIncrement(UserLabelResultado toUserLabelInfo, long tnValorAnterior, long tnValorActual)
        {
            // A stored value of 0 means this is the first reading, so the extra label is left as
            // it was; a real reading of 0 KB would also be skipped.
            if (tnValorAnterior == 0L)
            {
                return;
            }

            string lcIncrement = string.Empty;
            // Worked example: previous 50,000 and current 50,250 give "(+250 KB)" in red; current
            // 49,900 gives "(-100 KB)" in blue, the minus coming from the format itself.
            long lnIncrement = tnValorActual - tnValorAnterior;

            if (lnIncrement > 0L)
            {
                //Incremento de memoria
                toUserLabelInfo._LabelAdicional.ForeColor = System.Drawing.Color.Red;
                // The interpolated string only inserts the constant, so the format applied is
                // exactly _cFormat; the "+" is added by hand because the format prints no sign for
                // positives.
                lcIncrement = "+" + string.Format($"{_cFormat}", lnIncrement);
            }
            else if (lnIncrement < 0L)
            {
                toUserLabelInfo._LabelAdicional.ForeColor = System.Drawing.Color.Blue;
                lcIncrement = string.Format($"{_cFormat}", lnIncrement);
            }
            else
            {
                //Sin incrementar/decrementar
                lcIncrement = "";
                toUserLabelInfo._LabelAdicional.ForeColor = System.Drawing.Color.Black;
            }

            // Only the equal case leaves the text empty, which hides the extra label instead of
            // showing "( KB)".
            if (string.IsNullOrWhiteSpace(lcIncrement))
            {
                toUserLabelInfo._LabelAdicional.Text = "";
                toUserLabelInfo._LabelAdicional.Visible = false;
            }
            else
            {
                toUserLabelInfo._LabelAdicional.Text = "(" + lcIncrement + " KB)";
                toUserLabelInfo._LabelAdicional.Visible = true;
            }

        }

        /// <summary>
        /// Runs on every DisplayMemory, resetting the titles each time; the two machine rows hide
        /// their extra label because no change is computed for them.
        /// </summary>
        private void ConfigureLabels()
        {
            userlabelBytesMemoriaVirtualResult._LabelTitulo.Text = "Asignación(Memoria virtual asignada por el SO al proceso)";
            userLabelMemoriaFisicaResult._LabelTitulo.Text = "Espacio de trabajo (Memoria física usada actualmente):";
            userLabelResultadoGC._LabelTitulo.Text = "Memoria total GC (GC.GetTotalMemory(true)):";

            userLabelResultadoAvailableMemory._LabelTitulo.Text = "Memoria disponible/total (ordenador):";
            userLabelResultadoAvailableMemory._LabelAdicionalVisible = false;
            userLabelResultadoVirtualMemory._LabelTitulo.Text = "Memoria virtual/total (ordenador):";
            userLabelResultadoVirtualMemory._LabelAdicionalVisible = false;
        }

        private bool DisplayMemory()
        {
            ConfigureLabels();

            // A new Process object per refresh, so its memory properties are read fresh rather
            // than from an earlier cached snapshot.
            var lcurrentProcess = System.Diagnostics.Process.GetCurrentProcess();

            //Memoria privada usada por el proceso actual:
            this.PrivateMemory(lcurrentProcess);

            //Memoria física usada por el proceso:
            this.WorkingMemory(lcurrentProcess);

            //Memoria añadidad al recolector de basura:
            this.MemoryGC();

            // TotalProcessorTime is printed in its TimeSpan form, followed by text built from the
            // process start time.
            labelProcessosTimeResult.Text = System.Convert.ToString(lcurrentProcess.TotalProcessorTime) + " - " + (lcurrentProcess.StartTime.Date.ToLongTimeString());

            //Memoria disponible en ordenador:
            this.AvailableMemory();

            // Memoria virtual disponible en ordenador:
            this.VirtualMemory();

            return true;
        }

        private void PrivateMemory(Process toActualProcess)
        {
            // Private bytes are shown in the row titled as virtual allocation; the stored value is
            // updated only after the comparison, so the next refresh compares against this one.
            long lnBytes = this.BytesToKB(toActualProcess.PrivateMemorySize64);
            string lcBytes = string.Format($"{_cFormat}", lnBytes);
            userlabelBytesMemoriaVirtualResult._LabelResultado.Text = lcBytes + " KB";

            RefresIncrement(userlabelBytesMemoriaVirtualResult, _nOlBytesMemoriaVirtual, lnBytes);
            _nOlBytesMemoriaVirtual = lnBytes;
        }

        private void WorkingMemory(Process toActualProcess)
        {
            long lnBytes = this.BytesToKB(toActualProcess.WorkingSet64);
            string lcBytes = string.Format($"{_cFormat}", lnBytes);
            userLabelMemoriaFisicaResult._LabelResultado.Text =  lcBytes + " KB";

            this.RefresIncrement(userLabelMemoriaFisicaResult, _nOlBytesWorking, lnBytes);
            _nOlBytesWorking = lnBytes;
        }

        private void MemoryGC()
        {
            // GetTotalMemory(true) forces a collection before returning, so every refresh
            // collects; this happens after the private and working-set readings, so those two are
            // taken before that collection.
            long lnBytes = this.BytesToKB(System.GC.GetTotalMemory(true));
            string lcBytes = string.Format($"{_cFormat}", lnBytes);
            userLabelResultadoGC._LabelResultado.Text = lcBytes + " KB";

            this.RefresIncrement(userLabelResultadoGC, _nOlBytesGC, lnBytes);
            _nOlBytesGC = lnBytes;
        }

        private void AvailableMemory()
        {
            ComputerInfo lComputerInfo = new ComputerInfo();

            // ComputerInfo returns unsigned values, converted to long before the shared KB
            // division; the result line reads "available KB / total KB Total".
            long nMemoriaDisponible = this.BytesToKB(System.Convert.ToInt64(lComputerInfo.AvailablePhysicalMemory));
            string lcMemoriaDisponible = string.Format($"{_cFormat}", nMemoriaDisponible);

            long nMemoriaTotal = this.BytesToKB(System.Convert.ToInt64(lComputerInfo.TotalPhysicalMemory));
            string lcMemoriaTotal = string.Format($"{_cFormat}", nMemoriaTotal);

            userLabelResultadoAvailableMemory._LabelResultado.Text = lcMemoriaDisponible + " KB / " + lcMemoriaTotal + " KB Total";
            // The object is built anew on each call, so every refresh reads current machine
            // figures.
            lComputerInfo = null;
        }

        private void VirtualMemory()
        {
            ComputerInfo lComputerInfo = new ComputerInfo();

            long nMemoriaDisponible = this.BytesToKB(System.Convert.ToInt64(lComputerInfo.AvailableVirtualMemory));
            string lcMemoriaDisponible = string.Format($"{_cFormat}", nMemoriaDisponible);

            long nMemoriaTotal = this.BytesToKB(System.Convert.ToInt64(lComputerInfo.TotalVirtualMemory));
            string lcMemoriaTotal = string.Format($"{_cFormat}", nMemoriaTotal);

            userLabelResultadoVirtualMemory._LabelResultado.Text = lcMemoriaDisponible + " KB / " + lcMemoriaTotal + " KB Total";

            lComputerInfo = null;
        }

        /// <summary>
        /// Collects through the MemoryS50 helper, then redisplays so the change column shows the
        /// effect of the collection.
        /// </summary>
        private void ewbuttonDoCollect_Click(object sender, EventArgs e)
        {
            _oMemory._DoGCCollect();
            this.DisplayMemory();
        }

        private void EwbuttonGarbageCollect_Click(object sender, EventArgs e)
        {
            // Uses the shared helper collection instead of MemoryS50, then redisplays for
            // comparison with the GC.Collect button.
            FUNCTIONS._GarbageCollect();
            this.DisplayMemory();
        }

        private void EwbuttonEjecutartest_Click(object sender, EventArgs e)
        {
            // Timing starts before the selection check, so the measured time covers counter
            // resets, every chosen test and its result reporting.
            _oStopwatch.Restart();
            _oStopwatch.Start();


            if (ewcomboboxTipoObjeto.SelectedItem == null)
            {
                MessageBox.Show("No se ha seleccionado ningún proceso a ejecutar");
                return;
            }

            //Reset campos
            this._nInstanciaActual = 0;

            // The numeric box is limited to 1..1000, so the Int16 conversion cannot overflow.
            this._nInstancias = Convert.ToInt16(ewnumericupdownInstancias.Value);
            string tcTipoObjeto = ewcomboboxTipoObjeto.SelectedItem.ToString().Trim();

            if (tcTipoObjeto == "Todos")
            {
                _nInstanciasTotales = _nInstancias * 9;
            }
            else
            {
                _nInstanciasTotales = _nInstancias;
            }

            // Shows "(0 / total)" without counting, before any test runs.
            RefreshInstancias(false);

            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "frmDocVentaFra")
            {
                TestVisualfrmDocVentaFra();
            }

            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "frmAsientos")
            {
                TestVisualfrmAsientos();
            }

            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "gridArtDocVenta")
            {
                TestUserControlGridArtDocVenta();
            }

            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "txtClienteDocVen")
            {
                TestVisualtxtClienteDocVen();
            }
            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "frmClientes")
            {
                TestVisualfrmClientes();
            }
            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "cliente (Negocio)")
            {
                TestBusinessCliente();
            }
            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "ewbutton")
            {
                TestUserControlewbutton();
            }
            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "Button")
            {
                TestUserControlButton();
            }
            if (tcTipoObjeto == "Todos" || tcTipoObjeto == "btDocSalir")
            {
                TestUserControlbtDocSalir();
            }

            _oStopwatch.Stop();

            // Elapsed includes the 10 ms pause per instance, e.g. 900 instances add about 9
            // seconds.
            labelTiempoTest.Text = _oStopwatch.Elapsed.ToString();
        }

        private void RefreshInstancias(bool tlInc = true)
        {
            // Test loops call with the default true to count one instance; the reset call passes
            // false to only redraw.
            if (tlInc)
                _nInstanciaActual++;

            labelInstanciaActual.Text = $"({_nInstanciaActual} / {_nInstanciasTotales})";
            // Pauses the UI thread 10 ms after every instance, which adds to the measured time.
            System.Threading.Thread.Sleep(10);
        }

        private void PopulateTiposObjetos()
        {
            ewcomboboxTipoObjeto.Items.Add("Todos");
            ewcomboboxTipoObjeto.Items.Add("gridArtDocVenta");
            ewcomboboxTipoObjeto.Items.Add("frmDocVentaFra");
            ewcomboboxTipoObjeto.Items.Add("frmAsientos");
            ewcomboboxTipoObjeto.Items.Add("txtClienteDocVen");
            ewcomboboxTipoObjeto.Items.Add("frmClientes");
            ewcomboboxTipoObjeto.Items.Add("ewbutton");
            ewcomboboxTipoObjeto.Items.Add("Button");
            ewcomboboxTipoObjeto.Items.Add("cliente (Negocio)");
            ewcomboboxTipoObjeto.SelectedValue = "Todos";
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            // The null check keeps one MemoryS50 if the handle is created again; the item list is
            // filled on every handle creation.
            if (_oMemory is null)
            {
                _oMemory = new MemoryS50();
            }

            this.PopulateTiposObjetos();
        }

        #endregion Private Functions

        #region Test Functions

        /// <summary>
        /// Test del User Control gridArtDocVenta:
        /// </summary>
        private void TestUserControlGridArtDocVenta()
        {
            //Empezamos el test:
            this.StartTest("Usercontrol 'gridArtDocVenta'");

            // Each instance is built and disposed at once without being shown, so the memory
            // change reflects construction and release only.
            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new gridArtDocVenta();
                ltc.Dispose();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestUserControlbtDocSalir()
        {
            //Empezamos el test:
            this.StartTest("Usercontrol 'btDocSalir'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new btDocSalir();
                ltc.Dispose();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestUserControlButton()
        {
            //Empezamos el test:
            this.StartTest("Usercontrol 'Button'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new Button();
                ltc.Dispose();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestUserControlewbutton()
        {
            //Empezamos el test:
            this.StartTest("Usercontrol 'ewbutton'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new ewbutton();
                ltc.Dispose();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestBusinessCliente()
        {
            //Empezamos el test:
            this.StartTest("Business 'cliente.Cliente'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new Cliente();
                ltc.Dispose();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestVisualfrmClientes()
        {
            //Empezamos el test:
            this.StartTest("VisualLayer 'frmClientes'");

            for (int i = 0; i < _nInstancias; i++)
            {
                // Forms are released with Close rather than Dispose, unlike the control and
                // business tests.
                var ltc = new frmClientes();
                ltc.Close();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestVisualfrmAsientos()
        {
            //Empezamos el test:
            this.StartTest("VisualLayer 'frmAsientos'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new frmAsientos();
                ltc.Close();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestVisualfrmDocVentaFra()
        {
            //Empezamos el test:
            this.StartTest("VisualLayer 'frmDocVentaFra'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltc = new frmDocVentaFra();
                ltc.Close();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        private void TestVisualtxtClienteDocVen()
        {
            //Empezamos el test:
            this.StartTest("VisualLayer 'txtClienteDocVen'");

            for (int i = 0; i < _nInstancias; i++)
            {
                var ltxt = new txtClienteDocVen();
                ltxt.Dispose();

                this.RefreshInstancias();
            }

            this.EndTest();
        }

        #endregion Test Functions


        #region Dispose
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated Dispose calls return early, so the helper and
            // components are released only once.
            if (this.disposed)
            {
                return;
            }
            else if (disposing)
            {
                // Unsubscribing first detaches the click handlers before the helper they use is
                // disposed and nulled.
                this.CancelarSubscripcionEventos();
                _oMemory?.Dispose();
                this._oMemory = null;
                this._oStopwatch = null;

                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }

            // The base class is disposed on both the disposing and finalizer paths; the flag is
            // set only afterwards.
            base.Dispose(disposing);
            this.disposed = true;
        }
        #endregion
    }
}
