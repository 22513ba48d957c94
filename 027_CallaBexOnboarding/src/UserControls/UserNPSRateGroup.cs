/*
 * Lays out up to ten UserNPSRate stars in one row and turns their events into a rating. A
 * 20-column TableLayoutPanel holds the stars in even columns, with a separator column after each.
 * RefreshStars hides stars beyond _nNumEstrellas and sizes columns either by percent or, when
 * _SizeTypeAbsolute is set, by pixels derived from the control's width. Clicks commit a rating in
 * _nRate and hovering previews one in _nRateMouseHover. Leaving a star starts a 200 ms timer that
 * falls back to the committed rating unless another hover or click arrives first. The layout
 * property setters re-run the layout only when their value changes.
 */
namespace CallaBex.Onboarding.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using CallaBex.Onboarding.Interfaces;

    public class UserNPSRateGroup : System.Windows.Forms.UserControl
    {
        #region Binding

        [Category("Identificador estrella"), DefaultValue(1), DisplayName("Identificador de la pregunta"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _Id
        {
            get { return _nId; }
            set { _nId = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _SizeTypeAbsolute{
            get { return _lSizeTypeAbsolute; }
            set{
                if(_lSizeTypeAbsolute != value){
                    _lSizeTypeAbsolute = value;
                    ChangeSizeType();
                    RefreshStars();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _NumEstrellas {
            get { return _nNumEstrellas; }
            set {
                if(_nNumEstrellas !=value ){
                    _nNumEstrellas = value;
                    RefreshStars();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _NumMaxEstrellasNPS
        {
            get { return _nNumMaxEstrellasNPS; }
            set{
                if(_nNumMaxEstrellasNPS != value){
                    _nNumMaxEstrellasNPS = value;
                    RefreshStars();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int _Rate{
            get { return _nRate;}
        }

        #endregion

        #region Constructors
        public UserNPSRateGroup() {
            InitializeComponent();
            ConstructorPrivado();
            // With the field default of five stars, this lays out five percent columns at 20 each
            // and hides stars 6 to 10.
            if (_nNumEstrellas == 5) { RefreshStars(); }
        }
        /// <summary>
        /// Writes the fields directly instead of through the setters, so the layout runs once at
        /// the end. ChangeSizeType is needed only for absolute mode because the designer creates
        /// the star columns as Percent.
        /// </summary>
        public UserNPSRateGroup(INPSQuestion toQuestion, int tnRowPollID, int tnNumMaxEstrellasNPS, bool tlAbsolute) {
            InitializeComponent();
            ConstructorPrivado();
            _nId = toQuestion._Id;
            _nNumMaxEstrellasNPS = tnNumMaxEstrellasNPS;
            _nNumEstrellas = toQuestion._NumEstrellas;
            // For example, a row poll id of 42 names the control UserNPSRateGroup42.
            this.Name = NombreControlIdPoll(tnRowPollID);
            if (tlAbsolute) { _lSizeTypeAbsolute = tlAbsolute; ChangeSizeType(); }
            RefreshStars();
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Order matters: the stars must be in the dictionary before SubscripcionEventosAsignarIDs
        /// walks it to hook events and set ids. _nAncho starts as the designer width, so in
        /// absolute mode the first resize to a new width lays the row out again.
        /// </summary>
        private void ConstructorPrivado() {
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Dock = DockStyle.Fill;
            _nAncho = this.Width;
            ADDStarsToDictionary();
            this.Resize += new System.EventHandler(UserNPSRateGroup_Resize);
            SubscripcionEventosAsignarIDs();
        }
        private string NombreControlIdPoll(int tnId) {
            return "UserNPSRateGroup" + Convert.ToString(tnId).Trim();
        }
        private void UserNPSRateGroup_Resize(object sender, System.EventArgs e) {
            // Only absolute mode depends on the pixel width, since percent columns rescale by
            // themselves. _nAncho stays unchanged in percent mode.
            if (_nAncho != this.Width) {
                if (_lSizeTypeAbsolute) { RefreshStars(); _nAncho = this.Width; }
            }
        }
        private void RefreshStars() {
            if (_lSizeTypeAbsolute) { RefreshStarsSizeTypeAbsolute(); return; }
            RefreshStarsSizeTypePercent();
        }
        private void ChangeSizeType() {
            // Touches only even (star) columns; the odd separator columns stay Absolute in both
            // modes.
            for (int i = 1; i <= 10; i++) { var c = (i - 1) * 2; tableLayoutPanelRate.ColumnStyles[c].SizeType = (_lSizeTypeAbsolute ? SizeType.Absolute : SizeType.Percent); }
        }
        private void RefreshStarsSizeTypeAbsolute() {
            // Columnas reservadas al widh de estrellas
            // Indica el div entre el widh del panel y el num de columnas + los espacios entre estrella y estrella
            // Reserva de espacio en columna par a las estrellas menos la última estrella
            if (_nAncho == 0) { return; }
            // Integer division: with Width 360 and a maximum of ten, each star column is 36 px.
            // The star width depends only on the maximum, not on how many stars are shown.
            float nAnchoEstrellaAbsolute = (this.Width / _NumMaxEstrellasNPS);
            var nWidthUserNPSRate = (this.Width / _nNumEstrellas);
            float nWidthSeparadorUserNPSRate = Math.Abs(nAnchoEstrellaAbsolute - nWidthUserNPSRate);
            // The rest of the width is shared between the gaps. For 360 px, 36 px stars and five
            // shown, (360 - 180) / 4 = 45 px per separator.
            nWidthSeparadorUserNPSRate = (this.Width - (nAnchoEstrellaAbsolute * _nNumEstrellas)) / (_nNumEstrellas-1);
            for (int i = 1; i <= 10; i++){
                bool showEstrella = (i <= _nNumEstrellas);
                var nIndicePanel = (i - 1) * 2;
                // The gap after the last shown star is set to 0, so the leftover width sits only
                // between stars.
                var lultimaStarRate = (i == _nNumEstrellas);
                _dictUserNPSRates[i].Visible = showEstrella;
                if (showEstrella){
                    tableLayoutPanelRate.ColumnStyles[nIndicePanel].Width = nAnchoEstrellaAbsolute;
                    // Column 19, the separator after star 10, is never written and keeps its
                    // designer width of 0.
                    if(i!=10){
                        if (lultimaStarRate) { tableLayoutPanelRate.ColumnStyles[nIndicePanel + 1].Width = 0; }
                        else { tableLayoutPanelRate.ColumnStyles[nIndicePanel + 1].Width = nWidthSeparadorUserNPSRate; }
                    }
                }
                else{
                    tableLayoutPanelRate.ColumnStyles[nIndicePanel].Width = 0;
                    if(i!=10){ tableLayoutPanelRate.ColumnStyles[nIndicePanel + 1].Width = 0; }
                }
            }
        }
        private void RefreshStarsSizeTypePercent()
        {
            bool showEstrella = false;
            // Integer division happens before the float conversion: five stars get 20 each and
            // three get 33.
            float nWidthUserNPSRate = (100 / _nNumEstrellas);
            for (int i = 1; i <= 10; i++)
            {
                showEstrella = (i <= _nNumEstrellas);
                var nIndicePanel = (i - 1) * 2;
                _dictUserNPSRates[i].Visible = showEstrella;
                tableLayoutPanelRate.ColumnStyles[nIndicePanel].Width = (showEstrella ? nWidthUserNPSRate : 0);
                // Separators are zeroed here because absolute mode may have widened them.
                if (i != 10 && tableLayoutPanelRate.ColumnStyles[nIndicePanel + 1].Width != 0) tableLayoutPanelRate.ColumnStyles[nIndicePanel + 1].Width = 0;
            }
        }
        private void SubscripcionEventosAsignarIDs() {
            foreach (KeyValuePair<int, UserNPSRate> item in _dictUserNPSRates){
                var oUserNPSRate = item.Value;
                // Each star receives its dictionary key as _Id, so the tnID in every callback is
                // the star's position, 1 to 10.
                oUserNPSRate._Seleccion += new UserNPSRate.Delegar_Seleccion(UserNPSRate__Seleccion);
                oUserNPSRate._Id = item.Key;
            }
        }
        private void ADDStarsToDictionary() {
            _dictUserNPSRates.Add(1, userNPSRate1);
            _dictUserNPSRates.Add(2, userNPSRate2);
            _dictUserNPSRates.Add(3, userNPSRate3);
            _dictUserNPSRates.Add(4, userNPSRate4);
            _dictUserNPSRates.Add(5, userNPSRate5);
            _dictUserNPSRates.Add(6, userNPSRate6);
            _dictUserNPSRates.Add(7, userNPSRate7);
            _dictUserNPSRates.Add(8, userNPSRate8);
            _dictUserNPSRates.Add(9, userNPSRate9);
            _dictUserNPSRates.Add(10, userNPSRate10);
        }

        private void UserNPSRate__Seleccion(int tnID, bool tlSeleccionado, bool tlMouseHover) {
            // A leave does not repaint at once; it arms the timer and returns.
            if (tlMouseHover && !tlSeleccionado) { TimerDeseleccionMouseHover(tnID); return; }
            // Any click or hover cancels a pending restore, so moving from one star to the next
            // does not flash back to the committed rating.
            PararTimerDeseleccionMouseHover();
            // Reads as (a click on the already committed star) or (a hover on the star already
            // previewed). Both would repaint the same state, so they return.
            if (!tlMouseHover && (_nRate == tnID) || tlMouseHover && (_nRateMouseHover == tnID) && tlSeleccionado) return;

            RefrescoSeleccion(tnID, tlSeleccionado, tlMouseHover);
        }
        private void RefrescoSeleccion(int tnID, bool tlSeleccionado, bool tlMouseHover) {
            // A restore ignores the star that was left and repaints up to the committed rating.
            // For example, rate 3 after previewing 7 fills stars 1 to 3 and empties 4 up to the
            // shown count.
            if (tlMouseHover && !tlSeleccionado) { tnID = _nRate; }
            for (int i = 1; i <= tnID; i++) { _dictUserNPSRates[i]._Refresh(true); }
            // Stars past _nNumEstrellas are hidden and left as they are.
            for (int i = tnID + 1; i <= _nNumEstrellas; i++) { _dictUserNPSRates[i]._Refresh(false); }
            // Hover results, including restores, update only the preview value; only clicks reach
            // _nRate.
            if (tlMouseHover) { _nRateMouseHover = tnID; return; };
            _nRate = tnID;
        }
        private void TimerDeseleccionMouseHover(int tnID) {
            // A timer that is already pending is kept, along with the star id it was armed with.
            if (_oTimerDeseleccionMouseHover != null) return;
            _oTimerDeseleccionMouseHover = new Timer();
            _oTimerDeseleccionMouseHover.Interval = 200; // Para que no parpadee
            _oTimerDeseleccionMouseHover.Start();
            _nIDDeseleccion = tnID;
            _oTimerDeseleccionMouseHover.Tick += new System.EventHandler(TimerDeseleccionMouseHover_Tick);
        }

        private void TimerDeseleccionMouseHover_Tick(object sender, System.EventArgs e) {
            PararTimerDeseleccionMouseHover();
            // The id is replaced by _nRate inside RefrescoSeleccion, because the hover flag is set
            // and selection is false.
            RefrescoSeleccion(_nIDDeseleccion, false, true);
        }
        private void PararTimerDeseleccionMouseHover() {
            if (_oTimerDeseleccionMouseHover != null) { _oTimerDeseleccionMouseHover.Stop(); _oTimerDeseleccionMouseHover.Dispose(); _oTimerDeseleccionMouseHover = null; }
        }
        #endregion

        #region Variables
        private int _nRate = 0;
        /// <summary>
        /// Star currently shown by hovering. It equals _nRate after a restore, so hovering that
        /// star again returns early.
        /// </summary>
        private int _nRateMouseHover = 0;
        private int _nIDDeseleccion = 0;
        private int _nId = 1;
        /// <summary>
        /// Width at the last absolute-mode layout. A value of 0 makes RefreshStarsSizeTypeAbsolute
        /// do nothing.
        /// </summary>
        private int _nAncho;
        private Timer _oTimerDeseleccionMouseHover;
        private bool _lSizeTypeAbsolute = false;
        private int _nNumEstrellas = 5;
        private int _nNumMaxEstrellasNPS = 5;
        private Dictionary<int, UserNPSRate> _dictUserNPSRates = new Dictionary<int, UserNPSRate>();
        #endregion

        #region Dispose
        private void DisposeControls() {
            // Disposing each star also unhooks its picture box events.
            if (_dictUserNPSRates != null) { foreach (KeyValuePair<int, UserNPSRate> item in _dictUserNPSRates) { item.Value.Dispose(); } }
        }
        protected override void Dispose(bool disposing) {
            if (this._disposed) return;
            if (disposing) {
                DisposeControls();
                if (_oTimerDeseleccionMouseHover != null) { _oTimerDeseleccionMouseHover.Stop(); _oTimerDeseleccionMouseHover.Dispose(); _oTimerDeseleccionMouseHover = null; }
                if (_dictUserNPSRates != null) { _dictUserNPSRates.Clear(); _dictUserNPSRates = null; }
                if (components != null) { components.Dispose(); }
            }
            base.Dispose(disposing);
            // Set after base.Dispose, so a second Dispose returns at the first check.
            _disposed = true;
        }
        #endregion


        #region Windows Form Designer generated code

        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private bool _disposed = false;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelRate;
        private UserNPSRate userNPSRate1;
        private UserNPSRate userNPSRate2;
        private UserNPSRate userNPSRate3;
        private UserNPSRate userNPSRate4;
        private UserNPSRate userNPSRate5;
        private UserNPSRate userNPSRate6;
        private UserNPSRate userNPSRate7;
        private UserNPSRate userNPSRate8;
        private UserNPSRate userNPSRate9;
        private UserNPSRate userNPSRate10;
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanelRate = new System.Windows.Forms.TableLayoutPanel();
            this.userNPSRate1 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate2 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate3 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate4 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate5 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate6 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate7 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate8 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate9 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.userNPSRate10 = new CallaBex.Onboarding.UserControls.UserNPSRate();
            this.tableLayoutPanelRate.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanelRate
            // 
            this.tableLayoutPanelRate.ColumnCount = 20;
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tableLayoutPanelRate.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 0F));
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate1, 0, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate2, 2, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate3, 4, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate4, 6, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate5, 8, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate6, 10, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate7, 12, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate8, 14, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate9, 16, 0);
            this.tableLayoutPanelRate.Controls.Add(this.userNPSRate10, 18, 0);
            this.tableLayoutPanelRate.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelRate.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelRate.Name = "tableLayoutPanelRate";
            this.tableLayoutPanelRate.RowCount = 1;
            this.tableLayoutPanelRate.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelRate.Size = new System.Drawing.Size(360, 36);
            this.tableLayoutPanelRate.TabIndex = 0;
            // 
            // userNPSRate1
            // 
            this.userNPSRate1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate1.Location = new System.Drawing.Point(2, 2);
            this.userNPSRate1.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate1.Name = "userNPSRate1";
            this.userNPSRate1.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate1.TabIndex = 0;
            // 
            // userNPSRate2
            // 
            this.userNPSRate2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate2.Location = new System.Drawing.Point(38, 2);
            this.userNPSRate2.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate2.Name = "userNPSRate2";
            this.userNPSRate2.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate2.TabIndex = 1;
            // 
            // userNPSRate3
            // 
            this.userNPSRate3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate3.Location = new System.Drawing.Point(74, 2);
            this.userNPSRate3.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate3.Name = "userNPSRate3";
            this.userNPSRate3.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate3.TabIndex = 2;
            // 
            // userNPSRate4
            // 
            this.userNPSRate4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate4.Location = new System.Drawing.Point(110, 2);
            this.userNPSRate4.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate4.Name = "userNPSRate4";
            this.userNPSRate4.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate4.TabIndex = 3;
            // 
            // userNPSRate5
            // 
            this.userNPSRate5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate5.Location = new System.Drawing.Point(146, 2);
            this.userNPSRate5.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate5.Name = "userNPSRate5";
            this.userNPSRate5.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate5.TabIndex = 4;
            // 
            // userNPSRate6
            // 
            this.userNPSRate6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate6.Location = new System.Drawing.Point(182, 2);
            this.userNPSRate6.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate6.Name = "userNPSRate6";
            this.userNPSRate6.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate6.TabIndex = 5;
            // 
            // userNPSRate7
            // 
            this.userNPSRate7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate7.Location = new System.Drawing.Point(218, 2);
            this.userNPSRate7.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate7.Name = "userNPSRate7";
            this.userNPSRate7.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate7.TabIndex = 6;
            // 
            // userNPSRate8
            // 
            this.userNPSRate8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate8.Location = new System.Drawing.Point(254, 2);
            this.userNPSRate8.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate8.Name = "userNPSRate8";
            this.userNPSRate8.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate8.TabIndex = 7;
            // 
            // userNPSRate9
            // 
            this.userNPSRate9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate9.Location = new System.Drawing.Point(290, 2);
            this.userNPSRate9.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate9.Name = "userNPSRate9";
            this.userNPSRate9.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate9.TabIndex = 8;
            // 
            // userNPSRate10
            // 
            this.userNPSRate10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userNPSRate10.Location = new System.Drawing.Point(326, 2);
            this.userNPSRate10.Margin = new System.Windows.Forms.Padding(2);
            this.userNPSRate10.Name = "userNPSRate10";
            this.userNPSRate10.Size = new System.Drawing.Size(32, 32);
            this.userNPSRate10.TabIndex = 9;
            // 
            // UserNPSRateGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelRate);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "UserNPSRateGroup";
            this.Size = new System.Drawing.Size(360, 36);
            this.tableLayoutPanelRate.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
