// Written from its callers (the "Más información" button of the Sage Connect communications
// listing, RegistroComunicacionesSC, through Listados._Navegar with Pantalla.Comunicaciones): a
// read-only window with the sync task and attachment of a communication and the information
// (syncinfo, the service's answer) that SN_SINCLOG keeps for it.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace brinoria.listados.Forms
{
    public class frmMasInformacion : FormDialog
    {
        private ewlabel ewlabelTarea;
        private ewlabel ewlabelAdjunto;
        private TextBox ewtxtInformacion;

        public frmMasInformacion(string tcSyncTaskId, string tcAttachmentId, string tcSyncInfo)
        {
            InitializeComponent();
            _ReadOnly = true;
            ewlabelTarea.Text = "Tarea de sincronización: " + tcSyncTaskId;
            ewlabelAdjunto.Text = "Adjunto: " + tcAttachmentId;
            ewtxtInformacion.Text = _FormatearInformacion(tcSyncInfo);
        }

        /// <summary>
        /// The service's answer is JSON; it is shown indented. Any other text is shown as it is.
        /// </summary>
        private static string _FormatearInformacion(string tcSyncInfo)
        {
            if (string.IsNullOrWhiteSpace(tcSyncInfo))
                return string.Empty;
            try
            {
                return JToken.Parse(tcSyncInfo).ToString(Formatting.Indented).Replace("\r\n", "\n").Replace("\n", "\r\n");
            }
            catch (JsonException)
            {
                return tcSyncInfo;
            }
        }

        private void InitializeComponent()
        {
            this.ewlabelTarea = new ewlabel();
            this.ewlabelAdjunto = new ewlabel();
            this.ewtxtInformacion = new TextBox();
            this.SuspendLayout();
            // 
            // ewlabelTarea
            // 
            this.ewlabelTarea.AutoSize = true;
            this.ewlabelTarea.Location = new Point(12, 12);
            this.ewlabelTarea.Name = "ewlabelTarea";
            // 
            // ewlabelAdjunto
            // 
            this.ewlabelAdjunto.AutoSize = true;
            this.ewlabelAdjunto.Location = new Point(12, 34);
            this.ewlabelAdjunto.Name = "ewlabelAdjunto";
            // 
            // ewtxtInformacion
            // 
            this.ewtxtInformacion.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ewtxtInformacion.Location = new Point(12, 58);
            this.ewtxtInformacion.Multiline = true;
            this.ewtxtInformacion.Name = "ewtxtInformacion";
            this.ewtxtInformacion.ReadOnly = true;
            this.ewtxtInformacion.ScrollBars = ScrollBars.Both;
            this.ewtxtInformacion.Size = new Size(600, 300);
            this.ewtxtInformacion.WordWrap = false;
            // 
            // frmMasInformacion
            // 
            this.ClientSize = new Size(624, 430);
            this.Controls.Add(this.ewlabelTarea);
            this.Controls.Add(this.ewlabelAdjunto);
            this.Controls.Add(this.ewtxtInformacion);
            this.Name = "frmMasInformacion";
            this.Text = "Más información";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
