/*
 * Hosts two series pickers for a client maintenance tab: one for the default non-certifiable sales
 * series and one for the default non-certifiable rectifying series. They are bound to the
 * extension object's _SerieDefVenc and _SerieDefRenc properties. Each picker browses a custom
 * table of non-certifiable series. Before a picker accepts a new code, a shared handler runs it
 * through ValidarNoCert and, on success, writes the series name into that picker's label. _Binding
 * binds against extensionMante, so the extension object must be set before it runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.txtbox.UserControls;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.functions;
using System.Linq;
using brinoria.txtbox;
using brinoria.formul;
using brinoria.ewbase;
using System.Data;
using brinoria.interficies;
using gardenix.factucert.Negocio.Mantes;

namespace gardenix.factucert.Visual.UserControls
{
    public class FactuCertClientes : UserControl, ITabMante
    {
        private ewPanelTitulo ewPanelTituloSeries;
        private ewlabel ewlabelMotivoticketbai;
        private ewlabel ewlabel1;
        private txtSerie txtSerie;
        private txtSerie txtSerieRectif;
        private ewlabel ewlabeltxtserie;
        private ewlabel ewlabeltxtserierectificativa;

        public ewMante _ewMante { get; set; }
        public brinoria.ewbase._ExtensionMante extensionMante;
        /// <summary>
        /// Casts extensionMante to ManteExtClientes; the cast throws InvalidCastException if the
        /// extension passed in is of another non-null type.
        /// </summary>
        private ManteExtClientes manteExtClientes { get { return (ManteExtClientes)extensionMante; } }

        public FactuCertClientes()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The extension object kept here is the source that _Binding binds both pickers to.
        /// </summary>
        public FactuCertClientes(brinoria.ewbase._ExtensionMante _extensionMante)
        {
            InitializeComponent();
            this.extensionMante = _extensionMante;
        }

        /// <summary>
        /// Besides layout, this gives each picker its browser table and the shared change handler,
        /// and stores the ewlabel found inside each picker so the handler can later write the
        /// series name there.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewPanelTituloSeries = new ewPanelTitulo();
            this.ewlabelMotivoticketbai = new ewlabel();
            this.ewlabel1 = new ewlabel();
            this.txtSerie = new txtSerie();
            this.txtSerieRectif = new txtSerie();
            this.ewPanelTituloSeries.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelTituloSeries
            // 
            this.ewPanelTituloSeries._Panel.AllowDrop = true;
            this.ewPanelTituloSeries._Panel.Dock = DockStyle.Fill;
            this.ewPanelTituloSeries._Panel.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSeries._Panel.Location = new Point(0, 0);
            this.ewPanelTituloSeries._Panel.Margin = new Padding(4);
            this.ewPanelTituloSeries._Panel.Name = "_Panel";
            this.ewPanelTituloSeries._Panel.Size = new Size(741, 27);
            this.ewPanelTituloSeries._Panel.TabIndex = 1;
            this.ewPanelTituloSeries._Titulo = "Series documentos venta";
            this.ewPanelTituloSeries.AllowDrop = true;
            this.ewPanelTituloSeries.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.ewPanelTituloSeries.BackColor = SystemColors.Control;
            this.ewPanelTituloSeries.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloSeries.Location = new Point(4, 0);
            this.ewPanelTituloSeries.Margin = new Padding(0);
            this.ewPanelTituloSeries.Name = "ewPanelTituloSeries";
            this.ewPanelTituloSeries.Size = new Size(741, 27);
            this.ewPanelTituloSeries.TabIndex = 4;
            // 
            // ewlabelMotivoticketbai
            // 
            this.ewlabelMotivoticketbai._Localizacion = LocalizacionOpcion.Si;
            this.ewlabelMotivoticketbai.AutoSize = true;
            this.ewlabelMotivoticketbai.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelMotivoticketbai.Location = new Point(16, 51);
            this.ewlabelMotivoticketbai.Name = "ewlabelMotivoticketbai";
            this.ewlabelMotivoticketbai.Size = new Size(199, 17);
            this.ewlabelMotivoticketbai.TabIndex = 2;
            this.ewlabelMotivoticketbai.Text = "Serie por defecto no certificable:";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Si;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(16, 85);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(268, 17);
            this.ewlabel1.TabIndex = 8;
            this.ewlabel1.Text = "Serie rectificativa por defecto no certificable:";
            // 
            // txtSerie
            // 
            this.txtSerie._Alto_Despleg_Combo = 106;
            this.txtSerie._Ancho_Despleg_Combo = 197;
            this.txtSerie._AnchoCombo = 0;
            this.txtSerie._Autoload_Mante_FirstValue = false;
            this.txtSerie._CaracterAncho = ' ';
            this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerie._CrearManteSiCodigoNoExiste = true;
            this.txtSerie._DescripcionError = "";
            this.txtSerie._DescripcionOpcional = null;
            this.txtSerie._EditMode = false;
            this.txtSerie._EsOpcionalConfigUser = false;
            this.txtSerie._Font = new Font("Segoe UI", 9.5F);
            this.txtSerie._ListaTodosCodigos = new List<string>();
            this.txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerie._Mostrar_Mensaje = true;
            this.txtSerie._PermitirConfigUser = true;
            this.txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerie._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerie._UsuarioPermiteConfigUser = false;
            this.txtSerie.Font = new Font("Segoe UI", 9.5F);
            this.txtSerie.Location = new Point(304, 51);
            this.txtSerie.Margin = new Padding(2);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new Size(330, 25);
            this.txtSerie.TabIndex = 0;
            this.txtSerie._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
            this.txtSerie._Codigo_Cambiado_Before_Extended += Txtseries__Codigo_Cambiado_Before_Extended;
            this.ewlabeltxtserie = (ewlabel)ExtensionesControles.__FindControlRecursive(this.txtSerie, "ewlabel");
            // 
            // txtSerieRectif
            // 
            this.txtSerieRectif._Alto_Despleg_Combo = 106;
            this.txtSerieRectif._Ancho_Despleg_Combo = 197;
            this.txtSerieRectif._AnchoCombo = 0;
            this.txtSerieRectif._Autoload_Mante_FirstValue = false;
            this.txtSerieRectif._CaracterAncho = ' ';
            this.txtSerieRectif._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerieRectif._CrearManteSiCodigoNoExiste = true;
            this.txtSerieRectif._DescripcionError = "";
            this.txtSerieRectif._DescripcionOpcional = null;
            this.txtSerieRectif._EditMode = false;
            this.txtSerieRectif._EsOpcionalConfigUser = false;
            this.txtSerieRectif._Font = new Font("Segoe UI", 9.5F);
            this.txtSerieRectif._ListaTodosCodigos = new List<string>();
            this.txtSerieRectif._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerieRectif._Mostrar_Mensaje = true;
            this.txtSerieRectif._PermitirConfigUser = true;
            this.txtSerieRectif._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerieRectif._Tipo_Visual = ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerieRectif._UsuarioPermiteConfigUser = false;
            this.txtSerieRectif.Font = new Font("Segoe UI", 9.5F);
            this.txtSerieRectif.Location = new Point(304, 85);
            this.txtSerieRectif.Margin = new Padding(2);
            this.txtSerieRectif.Name = "txtSerieRectif";
            this.txtSerieRectif.Size = new Size(330, 25);
            this.txtSerieRectif.TabIndex = 1;
            this.txtSerieRectif._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesRectifNoCertificadas();
            this.txtSerieRectif._Codigo_Cambiado_Before_Extended += Txtseries__Codigo_Cambiado_Before_Extended;
            this.ewlabeltxtserierectificativa = (ewlabel)ExtensionesControles.__FindControlRecursive(this.txtSerieRectif, "ewlabel");
            // 
            // FactuCertClientes
            // 
            this.Controls.Add(this.txtSerieRectif);
            this.Controls.Add(this.txtSerie);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewlabelMotivoticketbai);
            this.Controls.Add(this.ewPanelTituloSeries);
            this.Name = "FactuCertClientes";
            this.Size = new Size(745, 142);
            this.ewPanelTituloSeries.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Can be called more than once. The first call creates each binding with formatting
        /// enabled; later calls only re-read the value from the source so the pickers show the
        /// current record.
        /// </summary>
        public void _Binding()
        {
            if (txtSerie.DataBindings["_Codigo"] != null)
            {
                txtSerie.DataBindings[0].ReadValue();
            }
            else
            {
                txtSerie.DataBindings.Add("_Codigo", extensionMante, "_SerieDefVenc", true);
            }
            if (txtSerieRectif.DataBindings["_Codigo"] != null)
            {
                txtSerieRectif.DataBindings[0].ReadValue();
            }
            else
            {
                txtSerieRectif.DataBindings.Add("_Codigo", this.extensionMante, "_SerieDefRenc", true);
            }
        }

        /// <summary>
        /// Runs before a picker accepts a candidate code, and the picker accepts or rejects
        /// according to tlOk. While FactuCert is not active it returns at once and leaves tlOk as
        /// received.
        /// </summary>
        private void Txtseries__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            var tcontrol = sender as txtSerie;
            if (!FACTUCERT._FactuCertConfig._Activar) return;

            if (tcontrol._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Estandar || tcontrol._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Estandar)
            {
                // Clears the browser table for the existence check, then restores the list that
                // matches the sender.
                tcontrol._Browser_Datatable_Personalizado = null;
                tlOk = tcontrol._Existe_Codigo(ref tcValorCandidato);
                if (sender.Equals(txtSerie)) tcontrol._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesNoCertificadas();
                else tcontrol._Browser_Datatable_Personalizado = FACTUCERT._GetSeriesRectifNoCertificadas();
            }
            // Replaces tlOk with the validation result; when it passes, the sender's label gets
            // the series name.
            tlOk = ValidarNoCert(tcValorCandidato, sender.Equals(txtSerieRectif));
            if (tlOk)
            {
                if (sender.Equals(txtSerie))
                {
                    ewlabeltxtserie.Text = Descripcion_Datatable_Personalizado(tcValorCandidato);
                }
                if (sender.Equals(txtSerieRectif))
                {
                    ewlabeltxtserierectificativa.Text = Descripcion_Datatable_Personalizado(tcValorCandidato);
                }
            }
        }
        
        /// <summary>
        /// Shows an error and returns false unless the code is in the non-certifiable list and its
        /// presence in _ObtenerSeriesCodigoNombre(true) matches tlRectif. Example: a
        /// non-certifiable code found in that second list passes for the rectifying picker but
        /// fails for the sales picker.
        /// </summary>
        private bool ValidarNoCert(string codigo, bool tlRectif)
        {
            //Comprobamos que las series esten marcadas como no certificables
            var dtSeriesNoCert = FACTUCERT._GetSeriesNoCertificadas();
            var lnCountSeriesNoCert2 = dtSeriesNoCert.Select("codigo='" + EscaparFiltro(codigo) + "'").Count();
            if (lnCountSeriesNoCert2 == 0)
            {
                FUNCTIONS._MessageBox("La serie indicada no está marcada como 'No certificable' en el mantenimiento de series de documentos." +
                        Environment.NewLine + Environment.NewLine + "Debe introducir una serie marcada como 'No certificable'.", "Series documentos venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            var dtTodasSeries = FUNCTIONS._ObtenerSeriesCodigoNombre(true);
            var lnCountSerie2 = dtTodasSeries.Select("codigo='" + EscaparFiltro(codigo) + "'").Count();
            if (lnCountSerie2 > 0 && !tlRectif)
            {
                FUNCTIONS._MessageBox("La serie indicada está marcada como rectificativa para SII o modelos." +
                        Environment.NewLine + Environment.NewLine + "Debe introducir una serie no certificable, y que NO esté marcada como 'Rectificativa para SII o modelos'.", "Series documentos venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            if (lnCountSerie2 == 0 && tlRectif)
            {
                FUNCTIONS._MessageBox("La serie indicada no está marcada como rectificativa para SII o modelos." +
                        Environment.NewLine + Environment.NewLine + "Debe introducir una serie no certificable, y marcada como 'Rectificativa para SII o modelos'.", "Series documentos venta", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns the nombre of the first matching non-certifiable series, or an empty string when
        /// the table is empty or nothing matches.
        /// </summary>
        private string Descripcion_Datatable_Personalizado(string codigo)
        {
            var cRetorno = "";
            var dt = FACTUCERT._GetSeriesNoCertificadas();
            if (dt.Rows.Count > 0)
            {
                var row = dt.Select("codigo = '" + EscaparFiltro(codigo) + "'");
                if (row.Count() > 0) cRetorno = row[0]["nombre"].ToString();
            }

            return cRetorno;
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a DataTable.Select string literal;
        /// null becomes empty. Example: O'B becomes O''B.
        /// </summary>
        private static string EscaparFiltro(string valor)
        {
            return (valor ?? "").Replace("'", "''");
        }

        /// <summary>
        /// Locks or unlocks both pickers together.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            txtSerie._ReadOnly = tlReadOnly;
            txtSerieRectif._ReadOnly = tlReadOnly;
        }
    }
}
