/*
 * Sets up a wizard control that configures a company group across three tab pages: a Microsoft 365
 * account, backup settings and a shared online calendar. The constructor builds the designer
 * controls and creates the account and calendar controls as dynamic objects from
 * EW_GLOBAL.O365Factory. LoadIni then registers the wizard steps and shows the active page.
 * Assigning _GrupoEmpresa passes the group to the account and backup controls whose tab pages are
 * present. _Save checks the backup and calendar controls before saving the group, and stops at the
 * first check that fails.
 */
#define TRACE

using System;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase.Clases;

namespace brinoria.ewbase.UserControls
{
   public class EmpresaAsistenteOpcionesGrupo : MultiPagesWizard
   {
      private GrupoEmpresa _oGrupoEmpresa;
      /// <summary>
      /// These are dynamic, so their members are bound at runtime. A misspelled or missing member
      /// fails with a RuntimeBinderException when it is called, not at compile time.
      /// </summary>
      private dynamic ControlCuentaOffice365;
      private dynamic ControlCalendarioCompartido;

      private System.ComponentModel.IContainer components;
      private brinoria.objetos.ewtabcontrolNoBorder ewTabControlGrupo;
      private System.Windows.Forms.TabPage tabPageCuentaOffice;
      private System.Windows.Forms.TabPage tabPageCopias;
      private System.Windows.Forms.TabPage tabPageCalendario;
      private ConfigBackup configBackupGrupo;

      /// <summary>
      /// Setting the group logs the account control in again and rebinds the backup control. If the
      /// group has _Copia off, every backup control except the copies check box is locked.
      /// </summary>
      public GrupoEmpresa _GrupoEmpresa
      {
         get
         {
            return _oGrupoEmpresa;
         }
         set
         {
            _oGrupoEmpresa = value;

            if (ewTabControlGrupo.TabPages.ContainsKey("tabPageCuentaOffice"))
            {
               ControlCuentaOffice365._GrupoEmpresa = _oGrupoEmpresa;
               ControlCuentaOffice365._Login();
            }

            if (ewTabControlGrupo.TabPages.ContainsKey("tabPageCopias"))
            {
               configBackupGrupo._PrepararControl(_oGrupoEmpresa);

               configBackupGrupo._Binding(_oGrupoEmpresa);
               if (!_oGrupoEmpresa._Copia)
                  configBackupGrupo._BloquearControlesExeptoCheckCopias(true);
            }
         }
      }

      #region Main Events and UI functions

      public EmpresaAsistenteOpcionesGrupo()
      {
         InitializeComponent();

         // Both factory controls must exist before LoadIni runs, because it calls _Login on the
         // account control and configures the calendar control. Otherwise those dynamic calls
         // would run on null references.
         tabPageCuentaOffice.Controls.Add(ObtenerControlCuentaOffice365());
         tabPageCalendario.Controls.Add(ObtenerControlCalendarioCompartido());

         LoadIni();
      }

      private UserControl ObtenerControlCalendarioCompartido()
      {
         dynamic calendario = EW_GLOBAL.O365Factory._NewRecorderSharedCalendar();
         calendario.BackColor = System.Drawing.Color.White;
         calendario.Font = new System.Drawing.Font("Segoe UI", 8.5F);
         calendario.Location = new System.Drawing.Point(0, 0);
         // MinimumSize and MaximumSize are equal, which fixes this control at 515 by 142.
         calendario.MaximumSize = new System.Drawing.Size(515, 142);
         calendario.MinimumSize = new System.Drawing.Size(515, 142);
         calendario.Name = "recorderSharedCalendarGrupo";
         calendario.Size = new System.Drawing.Size(515, 142);
         calendario.TabIndex = 0;
         ControlCalendarioCompartido = calendario;

         return calendario;
      }

      private UserControl ObtenerControlCuentaOffice365()
      {
         dynamic cuentaOffice = EW_GLOBAL.O365Factory._NewCuentaOffice365();
         cuentaOffice.BackColor = System.Drawing.Color.White;
         cuentaOffice.Location = new System.Drawing.Point(0, 0);
         cuentaOffice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         cuentaOffice.Name = "cuentaOffice365Grupo";
         cuentaOffice.Size = new System.Drawing.Size(883, 515);
         cuentaOffice.TabIndex = 0;
         ControlCuentaOffice365 = cuentaOffice;

         return cuentaOffice;
      }

      private void LoadIni()
      {
         tabPageCuentaOffice.BackColor = System.Drawing.Color.White;
         tabPageCopias.BackColor = System.Drawing.Color.White;
         tabPageCalendario.BackColor = System.Drawing.Color.White;

         PaginaPasoWizard oPagina;

         // The account and backup steps are registered only on the server terminal under an
         // administrator. The account step is added only when _Login returns false, so a working
         // login skips it. The calendar step is always added.
         if (brinoria.functions.FUNCTIONS._EsTerminalDelServidor() && 
             brinoria.functions.FUNCTIONS.IsAdministrator())
         {
            if (!ControlCuentaOffice365._Login())
            {
               oPagina = new PaginaPasoWizard();
               oPagina._NombrePagina = "tabPageCuentaOffice";
               oPagina._DescripcionPaso = "Cuenta Microsoft 365";
               oPagina._DescripcionLargaPaso = "";
               oPagina._ClasePagina = "brinoria.o365.UserControls.CuentaOffice365";
               _AddPage(oPagina);
            }

            oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = "tabPageCopias";
            oPagina._DescripcionPaso = "Copias de seguridad";
            oPagina._DescripcionLargaPaso = "";
            oPagina._ClasePagina = "brinoria.ewbase.UserControls.ConfigBackup";
            _AddPage(oPagina);
         }

         oPagina = new PaginaPasoWizard();
         oPagina._NombrePagina = "tabPageCalendario";
         oPagina._DescripcionPaso = "Calendario online";
         oPagina._DescripcionLargaPaso = "";
         oPagina._ClasePagina = "brinoria.o365.UserControls.RecorderSharedCalendar";
         _AddPage(oPagina);

         ControlCalendarioCompartido.Dock = System.Windows.Forms.DockStyle.None;
         ControlCalendarioCompartido._SetDockStyle(System.Windows.Forms.DockStyle.None);
         ControlCalendarioCompartido.Height = 250;
         // Both links append a help page path to the value of the wc_DescargasSage50 variable.
         ControlCalendarioCompartido._WebInfo = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/o365_info.html";
         ControlCalendarioCompartido._WebActivar = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/o365_activo.html";

         // Once the steps are registered, this selects the tab whose name matches the base
         // wizard's active page.
         LoadPage(_ActivePage._NombrePagina);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void LoadPage(string tcPagina)
      {
         // Tabs are looked up by their Name, so each _NombrePagina must match a tab page name set
         // in InitializeComponent.
         ewTabControlGrupo.SelectedTab = ewTabControlGrupo.TabPages[tcPagina];
      }

      #endregion //Main Event and UI functions

      /// <summary>
      /// The backup control is prepared again each time its tab is selected, so it reflects the
      /// current group.
      /// </summary>
      private void ewTabControlGrupo_SelectedIndexChanged(object sender, EventArgs e)
      {
         //PREGUNTAR si es la opcion Backup
         if (ewTabControlGrupo.SelectedTab == ewTabControlGrupo.TabPages["tabPageCopias"])
         {
            configBackupGrupo._PrepararControl(_GrupoEmpresa);
         } //fin opcion backup
      }

      #region WizardPagesCommon

      /// <summary>
      /// When a move back is refused, this reselects the active page's tab so the visible tab stays
      /// in step with the wizard.
      /// </summary>
      public override void _AfterBefore(bool lOk)
      {
         if (!lOk)
            LoadPage(_ActivePage._NombrePagina);
      }

      /// <summary>
      /// Does the same as _AfterBefore when a move forward is refused.
      /// </summary>
      public override void _AfterNext(bool lOk)
      {
         if (!lOk)
            LoadPage(_ActivePage._NombrePagina);
      }

      /// <summary>
      /// The calendar's _Accept runs only after the backup checks pass. The group is saved only
      /// when both succeed, and any failure returns false before anything is saved.
      /// </summary>
      public bool _Save()
      {
         if (!configBackupGrupo._ComprobacionesGuardar())
            return false;

         if (!ControlCalendarioCompartido._Accept())
            return false;

         return _GrupoEmpresa._Save();
      }
      #endregion WizardPagesCommon

      /// <summary>
      /// The tab control fills the base's ewPanelContent. The tab page names set here are the keys
      /// used by ContainsKey, TabPages[...] and the wizard page names, so renaming a page breaks
      /// those lookups.
      /// </summary>
      private void InitializeComponent()
      {
         this.ewTabControlGrupo = new brinoria.objetos.ewtabcontrolNoBorder();
         this.tabPageCuentaOffice = new System.Windows.Forms.TabPage();
         this.tabPageCopias = new System.Windows.Forms.TabPage();
         this.configBackupGrupo = new ConfigBackup();
         this.tabPageCalendario = new System.Windows.Forms.TabPage();
         this.ewPanelContent.SuspendLayout();
         this.ewTabControlGrupo.SuspendLayout();
         this.tabPageCopias.SuspendLayout();
         this.SuspendLayout();
         // 
         // ewPanelContent
         // 
         this.ewPanelContent.BackColor = System.Drawing.Color.White;
         this.ewPanelContent.Controls.Add(this.ewTabControlGrupo);
         this.ewPanelContent.Size = new System.Drawing.Size(891, 544);
         // 
         // ewTabControlGrupo
         // 
         this.ewTabControlGrupo._NavegacionTeclasEspeciales = false;
         this.ewTabControlGrupo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
         this.ewTabControlGrupo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
         this.ewTabControlGrupo.Controls.Add(this.tabPageCuentaOffice);
         this.ewTabControlGrupo.Controls.Add(this.tabPageCopias);
         this.ewTabControlGrupo.Controls.Add(this.tabPageCalendario);
         this.ewTabControlGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.ewTabControlGrupo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewTabControlGrupo.Location = new System.Drawing.Point(0, 0);
         this.ewTabControlGrupo.Margin = new System.Windows.Forms.Padding(0);
         this.ewTabControlGrupo.Multiline = true;
         this.ewTabControlGrupo.Name = "ewTabControlGrupo";
         this.ewTabControlGrupo.Padding = new System.Drawing.Point(0, 0);
         this.ewTabControlGrupo.SelectedIndex = 0;
         this.ewTabControlGrupo.Size = new System.Drawing.Size(891, 544);
         this.ewTabControlGrupo.TabIndex = 0;
         this.ewTabControlGrupo.SelectedIndexChanged += new System.EventHandler(this.ewTabControlGrupo_SelectedIndexChanged);
         // 
         // tabPageCuentaOffice
         // 
         this.tabPageCuentaOffice.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageCuentaOffice.Location = new System.Drawing.Point(4, 25);
         this.tabPageCuentaOffice.Margin = new System.Windows.Forms.Padding(0);
         this.tabPageCuentaOffice.Name = "tabPageCuentaOffice";
         this.tabPageCuentaOffice.Size = new System.Drawing.Size(883, 515);
         this.tabPageCuentaOffice.TabIndex = 0;
         this.tabPageCuentaOffice.Text = "Cuenta Microsoft 365";
         // 
         // tabPageCopias
         // 
         this.tabPageCopias.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageCopias.Controls.Add(this.configBackupGrupo);
         this.tabPageCopias.Location = new System.Drawing.Point(4, 25);
         this.tabPageCopias.Margin = new System.Windows.Forms.Padding(0);
         this.tabPageCopias.Name = "tabPageCopias";
         this.tabPageCopias.Size = new System.Drawing.Size(883, 515);
         this.tabPageCopias.TabIndex = 1;
         this.tabPageCopias.Text = "Copias de seguridad";
         // 
         // configBackupGrupo
         // 
         this.configBackupGrupo.BackColor = System.Drawing.Color.White;
         this.configBackupGrupo.Dock = System.Windows.Forms.DockStyle.Fill;
         this.configBackupGrupo.Location = new System.Drawing.Point(0, 0);
         this.configBackupGrupo.Margin = new System.Windows.Forms.Padding(0);
         this.configBackupGrupo.MinimumSize = new System.Drawing.Size(755, 291);
         this.configBackupGrupo.Name = "configBackupGrupo";
         this.configBackupGrupo.Size = new System.Drawing.Size(883, 515);
         this.configBackupGrupo.TabIndex = 0;
         // 
         // tabPageCalendario
         // 
         this.tabPageCalendario.BackColor = System.Drawing.SystemColors.Control;
         this.tabPageCalendario.Location = new System.Drawing.Point(4, 25);
         this.tabPageCalendario.Margin = new System.Windows.Forms.Padding(0);
         this.tabPageCalendario.Name = "tabPageCalendario";
         this.tabPageCalendario.Size = new System.Drawing.Size(883, 515);
         this.tabPageCalendario.TabIndex = 2;
         this.tabPageCalendario.Text = "Calendario online";
         // 
         // EmpresaAsistenteOpcionesGrupo
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.Name = "EmpresaAsistenteOpcionesGrupo";
         this.Size = new System.Drawing.Size(891, 584);
         this.ewPanelContent.ResumeLayout(false);
         this.ewTabControlGrupo.ResumeLayout(false);
         this.tabPageCopias.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
