/*
 * Shows one survey question as a label, optionally followed by a "(+Info)" link, in a three-column
 * table. The first column is sized to the measured question text and the second, 53 pixels wide by
 * default, holds the link. Assigning _Question sets the text, measures it, sizes the columns and
 * the control's width, and hooks the link's click when the question has extra info text or a
 * positive news id. Clicking a visible link raises _Click_Show_Informacion with the current
 * question. The colour and font properties push their values into the child controls only when
 * they change, and Dispose unhooks the click handler once.
 */
using CallaBex.Onboarding.Interfaces;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
    public class LabelRate : UserControl
    {
        #region Events

        /// <summary>
        /// Delegado para Mostrar Información.
        /// </summary>
        /// <param name="toQuestion"></param>
        public delegate void _Click_Show_Informacion_Handler(INPSQuestion toQuestion);

        /// <summary>
        /// Raised only from LabelInfoQuestion_Click and only while the link is visible; handlers
        /// receive the question assigned at that moment.
        /// </summary>
        public event _Click_Show_Informacion_Handler _Click_Show_Informacion;

        #endregion

        #region Attributes

        private INPSQuestion _oQuestion;

        private int _nPreferredSize;

        private Color _oForeColor = Color.Black;
        private Color _oBackColor = Color.FromArgb(240, 240, 240);
        private Font _oFont = new Font("Segoe UI", 9.75f);

        #endregion

        #region Properties

        /// <summary>
        /// Devuelve el tamaño preferido.
        /// </summary>
        public Size _GetPreferredSize
        {
            get
            {
                // Width is the question text's rendered width plus column 1's width, and height is
                // the control's current height. A text measuring 240 pixels gives 293 while column
                // 1 keeps its designer width of 53, and 240 once a _Question without info has set
                // column 1 to 0.
                return new Size(TextRenderer
                                   .MeasureText(labelQuestion.Text, labelQuestion.Font).Width +
                                        Convert.ToInt32(tableLayoutPanelQuestion.ColumnStyles[1].Width), Height
                                );
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color _ForeColor
        {
            get
            {
                return _oForeColor;
            }
            set
            {
                // Only a different colour is applied, and only to the question label; the info
                // link keeps its own fore colour.
                if (_oForeColor != value)
                {
                    _oForeColor = value;
                    labelQuestion.ForeColor = _oForeColor;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color _BackColor
        {
            get
            {
                return _oBackColor;
            }
            set
            {
                if (_oBackColor != value)
                {
                    _oBackColor = value;

                    labelInfoQuestion.BackColor = _oBackColor;
                    labelQuestion.BackColor = _oBackColor;
                    // Both child labels and the control itself take the same back colour.
                    BackColor = _oBackColor;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Font _Font
        {
            get
            {
                return _oFont;
            }
            set
            {
                if (_oFont != value)
                {
                    _oFont = value;
                    // _Question measures the text with the label's current font, so a font set
                    // after the question does not change the computed column and control widths.
                    labelQuestion.Font = _oFont;
                    labelInfoQuestion.Font = _oFont;
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public INPSQuestion _Question
        {
            get
            {
                return _oQuestion;
            }
            set
            {
                _oQuestion = value;

                labelQuestion.Text = _oQuestion._Pregunta;
                _nPreferredSize = TextRenderer.MeasureText(labelQuestion.Text, labelQuestion.Font).Width;
                // Column 0 is set to exactly the measured text width.
                tableLayoutPanelQuestion.ColumnStyles[0].Width = _nPreferredSize;

                // Either info text or a positive news id reserves the link column and hooks the
                // click, but only info text makes the link visible. With just a news id, the
                // handler is attached but LabelInfoQuestion_Click ignores clicks until _Refresh
                // shows the link.
                if (!string.IsNullOrWhiteSpace(_oQuestion._MasInfo) || _oQuestion._IdNoticia > 0)
                {
                    _nPreferredSize += Convert.ToInt32(tableLayoutPanelQuestion.ColumnStyles[1].Width);

                    if (!string.IsNullOrWhiteSpace(_oQuestion._MasInfo))
                    {
                        labelInfoQuestion.Visible = true;
                    }

                    SubscripcionEventos();
                }
                else
                {
                    // Column 1 is set to 0, so later _GetPreferredSize reads no longer
                    // add it.
                    tableLayoutPanelQuestion.ColumnStyles[1].Width = 0;
                }

                // For example, text measuring 240 pixels with info gives a Width of 293; without
                // info or a news id it gives 240.
                this.Width = _nPreferredSize;
            }
        }

        #endregion

        #region Constructor

        public LabelRate()
        {
            InitializeComponent();
        }

        #endregion

        #region Eventos

        private void SubscripcionEventos()
        {
            // Removing the handler first keeps a single handler attached when _Question is
            // assigned more than once.
            CancelarSubscripcionEventos();
            labelInfoQuestion.Click += LabelInfoQuestion_Click;
        }

        private void CancelarSubscripcionEventos()
        {
            labelInfoQuestion.Click -= LabelInfoQuestion_Click;
        }
        private void LabelInfoQuestion_Click(object sender, EventArgs e)
        {
            if (labelInfoQuestion.Visible)
            {
                _Click_Show_Informacion?.Invoke(_oQuestion);
            }
        }

        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Shows the link regardless of the question, which is what lets a question with only a
        /// news id raise _Click_Show_Informacion.
        /// </summary>
        public void _Refresh()
        {
            labelInfoQuestion.Visible = true;
        }

        #endregion

        #region Dispose

        private bool _disposed = false;

        protected override void Dispose(bool disposing)
        {
            // A second call returns here, so handler removal and component disposal run only once.
            if (_disposed)
                return;

            if (disposing)
            {
                CancelarSubscripcionEventos();

                _oFont = null;
                _oQuestion = null;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);

            _disposed = true;
        }

        #endregion

        #region Designer generated code

        #region Windows Form Designer generated code

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelQuestion;
        private System.Windows.Forms.Label labelQuestion;
        private System.Windows.Forms.LinkLabel labelInfoQuestion;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelQuestion = new System.Windows.Forms.TableLayoutPanel();
            this.labelInfoQuestion = new System.Windows.Forms.LinkLabel();
            this.labelQuestion = new System.Windows.Forms.Label();
            this.tableLayoutPanelQuestion.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelQuestion
            // 
            this.tableLayoutPanelQuestion.ColumnCount = 3;
            this.tableLayoutPanelQuestion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanelQuestion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 53F));
            this.tableLayoutPanelQuestion.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelQuestion.Controls.Add(this.labelInfoQuestion, 1, 0);
            this.tableLayoutPanelQuestion.Controls.Add(this.labelQuestion, 0, 0);
            this.tableLayoutPanelQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelQuestion.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelQuestion.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.tableLayoutPanelQuestion.Name = "tableLayoutPanelQuestion";
            this.tableLayoutPanelQuestion.RowCount = 1;
            this.tableLayoutPanelQuestion.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelQuestion.Size = new System.Drawing.Size(459, 36);
            this.tableLayoutPanelQuestion.TabIndex = 0;
            // 
            // labelInfoQuestion
            // 
            this.labelInfoQuestion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelInfoQuestion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelInfoQuestion.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelInfoQuestion.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.labelInfoQuestion.Location = new System.Drawing.Point(103, 6);
            this.labelInfoQuestion.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.labelInfoQuestion.Name = "labelInfoQuestion";
            this.labelInfoQuestion.Size = new System.Drawing.Size(47, 17);
            this.labelInfoQuestion.TabIndex = 3;
            this.labelInfoQuestion.TabStop = true;
            this.labelInfoQuestion.Text = "(+Info)";
            this.labelInfoQuestion.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelInfoQuestion.Visible = false;
            // 
            // labelQuestion
            // 
            this.labelQuestion.AutoSize = true;
            this.labelQuestion.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.labelQuestion.ForeColor = System.Drawing.Color.Black;
            this.labelQuestion.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.labelQuestion.Location = new System.Drawing.Point(0, 6);
            this.labelQuestion.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.labelQuestion.Name = "labelQuestion";
            this.labelQuestion.Size = new System.Drawing.Size(98, 30);
            this.labelQuestion.TabIndex = 2;
            this.labelQuestion.Text = "¿Cómo calificas tu experiencia con Sage?";
            // 
            // LabelRate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelQuestion);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "LabelRate";
            this.Size = new System.Drawing.Size(459, 36);
            this.tableLayoutPanelQuestion.ResumeLayout(false);
            this.tableLayoutPanelQuestion.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }
}
