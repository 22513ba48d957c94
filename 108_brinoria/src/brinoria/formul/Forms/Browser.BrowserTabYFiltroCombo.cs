using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.Menu50;
using brinoria.reports;
using System;
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.formul.Forms
{
    public partial class Browser : FormDialog, brinoria.interficies.IBrowserAddons
    {
        /// <summary>
        /// Esta classe es per a guardar les propietats de les columnes del Browser
        /// </summary>
        public class BrowserColumnsProperties
        {
            public string Name { get; set; }

            public int DisplayIndex { get; set; }

            public int Width { get; set; }


            public string SortedColumn { get; set; }
            public string SearchColumn { get; set; }
            public bool FiltroPermanente { get; set; }
            public int ValueComparation { get; set; }
            public UserControls.FrameFilter.CondiconesInclusion ValueTypeFilter { get; set; }
            public string ValueFrom { get; set; }
            public string ValueUntil { get; set; }
        }
    }









    /// <summary>
    /// Cataleg d'Activitats - per afegir als filtres de combox un camp que volem que es faci servir a Exclou
    /// </summary>

    public class FiltroComboBox
    {
        public string _CampoWhere = "";
        public string _CamposCombo = "";
        public string _Tabla = "";
        public string _DataBase = "Gestion";
        public string _Titulo = "";
    }

    /// <summary>
    /// Esta classe sumplementa la classe generica Timer per tal de poder disposar la propietat personalitzada informe de la consulta a realizar de la LLISTA
    /// </summary>
    internal class TimerExecutaConsulta : Timer
    {
        /// <summary>
        /// Camp de llegeix per a saber que es indica per a consultar explicitament en mode ReadOnly
        /// </summary>
        bool sololectura = false;

        /// <summary>
        /// Propietat que indica si la consulta s'ha de fer explicitament en mode ReadOnly
        /// </summary>
        public bool _SoloLectura
        {
            get { return sololectura; }
            set { sololectura = value; }
        }

        /// <summary>
        /// Propietat que es carrega amb el valor de l'Informe de Consulta que s'ha d'utilitzar quan es refresca la llista
        /// </summary>
        public string _Filtro
        {
            get { return filtro; }
            set { filtro = value; }
        }
        string filtro = "";

        /// <summary>
        /// Paràmetre que ens indica si forcem la carrega, si els camps de filtra no tenen valor informat
        /// </summary>
        public bool _Force
        {
            get { return force; }
            set { force = value; }
        }
        bool force = false;

    
        /// <summary>
        /// Columna per on ordenem en el moment de tirar endavant el filtre. Utilitzat principalment per a
        /// LLISTES estàndards (ordre que assigna el sistema)
        /// </summary>
        public string _Sortcolumn
        {
            get { return sortcolumn; }
            set { sortcolumn = value; }
        }
        string sortcolumn = "";


        /// <summary>
        /// Columna que te el focus dintre de la columna per ordenar. Ho utilitzem per a ordenar un cop s'han carregat totes les dades de la llista
        /// </summary>
        public int _Selcol
        {
            get { return selcol; }
            set { selcol = value; }
        }
        int selcol = 0;
    }



    /// <summary>
    /// Browser amb tab que permet typing
    /// </summary>
    public class BrowserTab : Browser
    {
        /// <summary>
        /// Enumerador de les possibles accions que pot tenir un BrowserTab
        /// </summary>
        public enum AccionesBrowserTab
        {
            Ver, Nuevo, Editar, Borrar, Refrescar, Grafica, Imprimir, ImpresionMasiva
        };

        /// <summary>
        /// Acció que té el firmulari actualment
        /// </summary>
        public AccionesBrowserTab FormAccion;


        /// <summary>
        /// Barra que té el boto de tancar el formulari
        /// </summary>
        protected internal brinoria.formul.UserControls.BarraSuperior barraSuperiorEdicion1;


        private bool _SoloLectura = false ;
        /// <summary>
        /// Propietat que indica si l'usuari esta emprant un formulari que te el soloLectura activat
        /// </summary>
        public bool SoloLectura
        {
            get
            {
                return _SoloLectura;
            }
            set
            {
                _SoloLectura = value;
            }
        }



        /// <summary>
        /// Anula el metode del Browser base
        /// </summary>
        public override bool _ReadOnly
        {
            set
            {
                // A BrowserTab is never read-only through this property: setting it always passes
                // false to the base class, and reading it always returns false. Read-only state is
                // kept in SoloLectura instead.
                base._ReadOnly = false;
            }
            get
            {
                return false;
            }
        }


        //Titol que es mostra en el TAB
        public string _TooltipTab = "";

        /// <summary>
        /// Exercise (wc_any) seen at the previous refresh. It stays empty until the first refresh,
        /// and that first refresh never triggers a forced reload.
        /// </summary>
        string _cEjercicioAnterior = string.Empty;

        /// <summary>
        /// ccMascaraImport que es carrega amb el segon nivell de decimals per a mostrar els imports
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

        private System.ComponentModel.IContainer components;

        public BrowserTab() : base()
        {
            InitializeComponent();

            _BotonAyuda = eAyudaContextual.Desactivada;

            OcultarPanelBotones();

            //Sobrescrivim aquests metodes perque en aquest cas no es visualitzen
            _MostrarAcronimo = false;

            _MostrarSufijo = false;
        }

        private void OcultarPanelBotones()
        {
            // Both minimum widths go to zero so the button panel can collapse completely. The Size
            // set below makes the split container fill the whole form.
            splitContainer1.Panel1MinSize = 0;
            lnSplit2Panel1WidthMin = 0;

            FormBorderStyle = FormBorderStyle.None;

            btDocAceptar1.SendToBack();
            btDocCancelar1.SendToBack();

            btSalir1.SendToBack();
            btImprimir1.SendToBack();

            splitContainer1.Size = new Size(Width, Height);
            AcceptButton = null;

            // The exit event is attached here rather than in the designer code. Calling
            // OcultarPanelBotones a second time would attach the handler twice.
            barraSuperiorEdicion1.EventoSalir += barraSuperiorEdicion1_EventoSalir;
            ewdataGridViewDades.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ewtextboxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            ewtextboxStatus.Font = new Font("Segoe UI", 10.5f);
            ewtextboxStatus._PropiedadesDeEstilos._ColorFondoBloqueado = Color.FromArgb(246, 246, 246);

            splitContainer1.BackColor = Color.FromArgb(246, 246, 246);
            splitContainer1.BorderStyle = BorderStyle.None;
            barraSuperiorEdicion1.VerBotonSalir = false;

            //Desvinculem el event per a que no es produeixi dobre llançament del event
            KeyDown -= Browser_KeyDown;

            ewdataGridViewDades.CellFormatting += ewdataGridViewDades_CellFormatting;

        }

        /// <summary>
        /// Si no es pot sortir per que la llista no es la principal d'una comanda de navegació s'amaga el boto de salir
        /// </summary>
        protected void _OcultarBotonSalir()
        {
            // The exit button is hidden only when the owning form is a FormTabs that refuses exit.
            // With no parent, or a parent of another kind, the button is shown.
            if (Parent != null && Parent.FindForm() is FormTabs && !((FormTabs)Parent.FindForm()).SePuedeSalir)
            {
                barraSuperiorEdicion1.VerBotonSalir = false;
            }
            else
                barraSuperiorEdicion1.VerBotonSalir = true;
        }


        /// <summary>
        /// Metode que afegeis les accions comunes de les visualitzacions de BrowserTras
        /// </summary>
        /// <param name="loMenuStrip"></param>
        protected internal void _MenuComun(ref ewcontextmenustrip loMenuStrip)
        {
            //Afegeixo un separador al menu
            if (loMenuStrip.Items.Count > 0)
            {
                ToolStripItem lsSeparator = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                loMenuStrip.Items.Add(lsSeparator);
            }

            //Filtar
            ToolStripMenuItem lmsItem = new ToolStripMenuItem("Filtrar");
            lmsItem.Name = "mante_filtrar";
            // The Tag values do not match the actions: Filtrar uses Ver, Imprimir uses Editar, and
            // Exportar uses Borrar. Any code that finds items by Tag depends on this mapping.
            lmsItem.Tag = AccionesBrowserTab.Ver;
            lmsItem.Click += (a, b) => ShowFiltros();
            lmsItem.Visible = true;
            loMenuStrip.Items.Add(lmsItem);

            //Fer Imprimir
            lmsItem = new ToolStripMenuItem("Imprimir");
            lmsItem.Name = "mante_imprimir";
            lmsItem.Tag = AccionesBrowserTab.Editar;
            lmsItem.Click += (a, b) => Imprimir();
            lmsItem.Visible = true;
            loMenuStrip.Items.Add(lmsItem);

            //Fer Exportar
            lmsItem = new ToolStripMenuItem("Exportar");
            lmsItem.Name = "mante_exportar";
            lmsItem.Tag = AccionesBrowserTab.Borrar;
            lmsItem.Click += (a, b) => Exportar();
            lmsItem.Visible = true;
            loMenuStrip.Items.Add(lmsItem);
        }


        /// <summary>
        /// Metode que afegeix la accio de refresc del browsertab
        /// </summary>
        /// <param name="loMenuStrip"></param>
        protected internal void _MenuRefresh(ref ewcontextmenustrip loMenuStrip)
        {
            //Afegeixo un separador al menu
            if (loMenuStrip.Items.Count > 0)
            {
                ToolStripItem lsSeparator = new ExtendedToolStripSeparator(Color.FromArgb(255, 255, 255), Color.FromArgb(203, 203, 201));
                loMenuStrip.Items.Add(lsSeparator);
            }

            //Fer Refrescar
            ToolStripMenuItem lmsItem = new ToolStripMenuItem("Refrescar");
            lmsItem.Name = "mante_refresh";
            lmsItem.Tag = AccionesBrowserTab.Refrescar;
            lmsItem.Click += (a, b) => Refresco();
            lmsItem.Visible = true;
            loMenuStrip.Items.Add(lmsItem);
        }

        /// <summary>
        /// Metode per a filtrar
        /// </summary>
        public void ShowFiltros()
        {
            // The filter button may be hidden in this layout. It is shown first because
            // PerformClick does nothing on a control that is not visible.
            btFiltros.Visible = true;
            btFiltros.PerformClick();
        }

        /// <summary>
        /// Metode que s'encarrega de tancar el formulari, de disposar la acció que retorna el Browser i ha d'executar el formulari chamador
        /// </summary>
        /// <param name="toAccion"></param>
        public void EjecutarAccion(AccionesBrowserTab toAccion = AccionesBrowserTab.Ver, bool tlClose = false)
        {
            FormAccion = toAccion;
            // Setting DialogResult to OK on a modal form already ends the dialog. tlClose only
            // matters when the form is not shown modally.
            DialogResult = DialogResult.OK;

            if (tlClose)
            {
                Close();
            }
        }


        /// <summary>
        /// Metode que execute la impressio
        /// </summary>
        public void Imprimir()
        {
            _RevisarTitulo();
            // Printing and exporting share the same button. Only _TipoAccion decides between
            // preview and Excel, so it must be set before PerformClick.
            btImprimir1._TipoAccion = Report.ReportAction.preview;
            btImprimir1.PerformClick();
        }

        /// <summary>
        /// Metode que execute el exportar
        /// </summary>
        public void Exportar()
        {
            _RevisarTitulo();
            btImprimir1._TipoAccion = Report.ReportAction.xlsx;
            btImprimir1.PerformClick();
        }


        private void _RevisarTitulo()
        {
            // Strips bracketed, double-quoted, single-quoted and parenthesised parts from the
            // title before printing or exporting. The patterns are greedy, so "Clientes [A] x [B]"
            // loses everything from the first "[" to the last "]". This changes the form's own
            // Text, not a copy, so the tab title stays shortened afterwards.
            this.Text = Regex.Replace(Text, @"(\[.*\])|("".*"")|('.*')|(\(.*\))", "");
        }


        /// <summary>
        /// Metode que recuperar el codi per a clau
        /// </summary>
        /// <param name="tcCodigoRecuperado">Parametre out que es cardega amb el valor de la clau unica del browser</param>
        /// <param name="tcSeparador">Parametre opcional del separador de la clau en cas de ser composta</param>
        /// <returns>Retorna True|False segons si ha recuperat informació del Codigo Unic(True) o no (False)</returns>
        protected internal virtual bool RecuperarCodigo(ref string tcCodigoRecuperado, string tcSeparador = "")
        {
            // The out value is cleared first, so a false return always leaves it empty.
            tcCodigoRecuperado = "";

            if (_AsignarCodigo())
            {
                // A composite key joins all values with tcSeparador in dictionary order. The
                // default separator is empty, so ("A","1") becomes "A1". A single key is read
                // through _Clave.
                if (_Codigo.Count() > 1)
                    tcCodigoRecuperado = String.Join(tcSeparador, _Codigo.Values);
                else
                    tcCodigoRecuperado = _Codigo[_Clave].ToString(); //Passem a string el valor. Ens poden demanar un Int64 i donaria conversió a nulo.

                return true;
            }
            return false;

        }

        /// <summary>
        /// Metode que refresca el Browser, executant el Query correponent per a obtenir els nous valors
        /// </summary>
        public virtual void Refresco()
        {
            // -1 means there was no current cell. The restore step below checks for it so it is
            // skipped when the grid had no selection.
            int llColumn = -1;
            int llRow = -1;
            if (ewdataGridViewDades.CurrentCell != null)
            {
                llColumn = ewdataGridViewDades.CurrentCell.ColumnIndex;
                llRow = ewdataGridViewDades.CurrentCell.RowIndex;
            }


            // Runs the browser's own refresh hook before the grid is reloaded.
            // _Extensiones_Refresh at the end runs after the data and selection are back in place.
            _BrowserExtPos_Refresh();

            string any = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // Forces a full reload only when the exercise in wc_any changed since the last
            // refresh. On the first refresh _cEjercicioAnterior is still empty, so the argument is
            // false even though no exercise has been stored yet.
            RefreshGrid(!string.IsNullOrWhiteSpace(_cEjercicioAnterior) && any != _cEjercicioAnterior);

            // Store the exercise only after RefreshGrid, so the next comparison uses the value
            // that was in force for this load.
            _cEjercicioAnterior = any;

            if (llColumn >= 0 && llRow >= 0)
            {
                try
                {
                    // After the reload the grid may have fewer rows or columns than before. The
                    // indexer then throws, and the exception is swallowed so the refresh still
                    // finishes, with the current cell set by the reload.
                    ewdataGridViewDades.CurrentCell = ewdataGridViewDades[llColumn, llRow];
                }
                catch (Exception)
                {

                }
            }

            _Extensiones_Refresh();
        }


        /// <summary>
        /// Mètode que comprova l'accés del usuari a la pantalla que te asignada
        /// </summary>
        /// <param name="tcPantalla">string amb el nom de la pantalla que s'està obrint</param>
        /// <returns>true o false depenen de si la pantalla s'ha de tancar o no</returns>
        public virtual bool _ComprobarAccesoPantalla(string tcPantalla)
        {
            bool llReturn = true;
            string lcMes = "";

            // Checks the access rights of _Pantalla, not of tcPantalla; the parameter is not read.
            // Any access level other than the three listed leaves lcMes empty, so the method
            // returns true.
            switch (usuario.Usuario._This._Acceso(_Pantalla.Trim().ToUpper(), false))
            {
                case _TiposAccesosPantalla.Denegado:
                    lcMes = "Denegado";
                    break;
                case _TiposAccesosPantalla.SoloLectura:
                    lcMes = "Sólo lectura";
                    break;
                case _TiposAccesosPantalla.BajaSuscripcion:
                    lcMes = "Baja suscripción";
                    break;
            }

            if (!string.IsNullOrWhiteSpace(lcMes))
            {
                llReturn = false;
                // The access level text is kept as the tab tooltip so the caller can show why the
                // screen is restricted.
                this._TooltipTab = lcMes;
            }

            return llReturn;
        }

        private void barraSuperiorEdicion1_EventoSalir()
        {
            FormTabs._This.CloseForm();
        }

        private void ewdataGridViewDades_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Header cells arrive with RowIndex -1 and have no data row to read the currency from.
            if (e.RowIndex == -1)
                return;

            // Only the foreign-currency amount columns are formatted. The lowercase compare makes
            // the column-name match case-insensitive.
            if ((ewdataGridViewDades.Columns[e.ColumnIndex].Name.ToLower() == "impdivisa" ||
                 ewdataGridViewDades.Columns[e.ColumnIndex].Name.ToLower() == "importediv"))
            {
                // The default is the total-amount mask, taken from wc_total at construction. It
                // stays in effect when the row's currency is the company currency or no currency
                // mask column exists.
                var mask = _oMascaraImport._Mascara_Net;
                DataGridViewRow row = ewdataGridViewDades.Rows[e.RowIndex];

                // Values in ___divisa_codigo are compared as strings with the global currency
                // code. ToString on a null cell Value throws, so this column must always be filled
                // when present.
                if (ewdataGridViewDades.Columns.Contains("___divisa_codigo") && row.Cells["___divisa_codigo"].Value.ToString() != EW_GLOBAL._Moneda._Codigo)
                {
                    if (ewdataGridViewDades.Columns.Contains("___divisa_mascara"))
                    {
                        var lcMascaraDivisa = row.Cells["___divisa_mascara"].Value.ToString().Trim();
                        // Each foreign-currency row gets the display mask stored in that row, so
                        // amounts in different currencies can show different decimals in the same
                        // column.
                        mask = new brinoria.ewbase.ewMascara(Convert.ToString(lcMascaraDivisa))._Mascara_Net;
                    }
                }
                e.CellStyle.Format = mask;
            }
        }




        /// <summary>
        /// Limpiar los recursos que se esten usando actualmente.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            barraSuperiorEdicion1 = new UserControls.BarraSuperior();
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).BeginInit();
            splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).BeginInit();
            SuspendLayout();
            // 
            // splitContainer1
            // 
            splitContainer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.Location = new Point(0, 64);
            splitContainer1.Size = new System.Drawing.Size(931, 685);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(829, 702);
            // 
            // barraSuperiorEdicion1
            // 
            barraSuperiorEdicion1.Dock = DockStyle.Top;
            barraSuperiorEdicion1.Location = new Point(0, 0);
            barraSuperiorEdicion1.Name = "barraSuperiorEdicion1";
            barraSuperiorEdicion1.Size = new System.Drawing.Size(931, 64);
            barraSuperiorEdicion1.TabIndex = 9;
            barraSuperiorEdicion1.VerBotonSalir = true;
            // 
            // BrowserTab
            // 
            ClientSize = new System.Drawing.Size(931, 749);
            Controls.Add(barraSuperiorEdicion1);
            Name = "BrowserTab";
            Controls.SetChildIndex(btSalir1, 0);
            Controls.SetChildIndex(this.btDocCancelar1, 0);
            Controls.SetChildIndex(this.btDocAceptar1, 0);
            Controls.SetChildIndex(this.btImprimir1, 0);
            Controls.SetChildIndex(barraSuperiorEdicion1, 0);
            Controls.SetChildIndex(splitContainer1, 0);
            ((System.ComponentModel.ISupportInitialize)this.splitContainer1).EndInit();
            splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)this._oErrorProvider).EndInit();
            ResumeLayout(false);
        }

#endregion
    }
}
