using ES = CallaBex;

namespace Sage.O365Forms.UI
{
    partial class CalendarForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonGroup = new CallaBex.Controls.ButtonGroup();
            this.buttonCalendar = new CallaBex.Controls.Button();
            this.buttonCancel = new CallaBex.Controls.Button();
            this.buttonOK = new CallaBex.Controls.Button();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageNewEvent = new System.Windows.Forms.TabPage();
            this.groupBoxAttendees = new CallaBex.Controls.GroupBox();
            this.buttonAttendees = new CallaBex.Controls.Button();
            this.textBoxAttendees = new CallaBex.Controls.TextBox();
            this.groupBoxDescription = new CallaBex.Controls.GroupBox();
            this.textBoxDescription = new CallaBex.Controls.TextBox();
            this.groupBoxCalendar = new CallaBex.Controls.GroupBox();
            this.buttonRefreshCalendar = new CallaBex.Controls.Button();
            this.comboBoxCalendar = new CallaBex.Controls.ComboBox();
            this.groupBoxSchedule = new CallaBex.Controls.GroupBox();
            this.labelLocation = new System.Windows.Forms.Label();
            this.dateTimePickerEndTime = new System.Windows.Forms.DateTimePicker();
            this.checkBoxAllDay = new CallaBex.Controls.CheckBox();
            this.labelSubject = new System.Windows.Forms.Label();
            this.dateTimePickerStartTime = new System.Windows.Forms.DateTimePicker();
            this.textBoxSubject = new CallaBex.Controls.TextBox();
            this.labelEndDate = new System.Windows.Forms.Label();
            this.dateTimePickerStartDate = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerEndDate = new System.Windows.Forms.DateTimePicker();
            this.labelStartDate = new System.Windows.Forms.Label();
            this.textBoxLocation = new CallaBex.Controls.TextBox();
            this.tabPageEvents = new System.Windows.Forms.TabPage();
            this.labelEventsCount = new System.Windows.Forms.Label();
            this.dataGridViewEvents = new CallaBex.Controls.DataGridView();
            this.columnEventSubject = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnEventStartDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnEventEndDateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelCalendarEvents = new System.Windows.Forms.Label();
            this.comboBoxCalendarEvents = new CallaBex.Controls.ComboBox();
            this.buttonRefreshCalendarEvents = new CallaBex.Controls.Button();
            this.buttonGroup.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageNewEvent.SuspendLayout();
            this.groupBoxAttendees.SuspendLayout();
            this.groupBoxDescription.SuspendLayout();
            this.groupBoxCalendar.SuspendLayout();
            this.groupBoxSchedule.SuspendLayout();
            this.tabPageEvents.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonGroup
            // 
            this.buttonGroup.Controls.Add(this.buttonCalendar);
            this.buttonGroup.Controls.Add(this.buttonCancel);
            this.buttonGroup.Controls.Add(this.buttonOK);
            this.buttonGroup.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonGroup.Location = new System.Drawing.Point(0, 507);
            this.buttonGroup.Name = "buttonGroup";
            this.buttonGroup.Size = new System.Drawing.Size(694, 48);
            this.buttonGroup.Style = "";
            this.buttonGroup.TabIndex = 1;
            // 
            // buttonCalendar
            // 
            this.buttonCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCalendar.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCalendar.Image = global::Sage.O365Forms.Properties.Resources.calendar;
            this.buttonCalendar.Location = new System.Drawing.Point(12, 11);
            this.buttonCalendar.Name = "buttonCalendar";
            this.buttonCalendar.Pressed = false;
            this.buttonCalendar.Size = new System.Drawing.Size(111, 25);
            this.buttonCalendar.Style = "";
            this.buttonCalendar.TabIndex = 0;
            this.buttonCalendar.Text = " Calendario";
            this.buttonCalendar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.buttonCalendar.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonCancel.Location = new System.Drawing.Point(598, 11);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Pressed = false;
            this.buttonCancel.Size = new System.Drawing.Size(84, 25);
            this.buttonCancel.Style = "";
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancelar";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonOK.Location = new System.Drawing.Point(506, 11);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Pressed = false;
            this.buttonOK.Size = new System.Drawing.Size(84, 25);
            this.buttonOK.Style = "";
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "Aceptar";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Controls.Add(this.tabPageNewEvent);
            this.tabControl.Controls.Add(this.tabPageEvents);
            this.tabControl.Location = new System.Drawing.Point(12, 12);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(671, 486);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageNewEvent
            // 
            this.tabPageNewEvent.Controls.Add(this.groupBoxAttendees);
            this.tabPageNewEvent.Controls.Add(this.groupBoxDescription);
            this.tabPageNewEvent.Controls.Add(this.groupBoxCalendar);
            this.tabPageNewEvent.Controls.Add(this.groupBoxSchedule);
            this.tabPageNewEvent.Location = new System.Drawing.Point(4, 22);
            this.tabPageNewEvent.Name = "tabPageNewEvent";
            this.tabPageNewEvent.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNewEvent.Size = new System.Drawing.Size(663, 460);
            this.tabPageNewEvent.TabIndex = 0;
            this.tabPageNewEvent.Text = "Nuevo evento";
            this.tabPageNewEvent.UseVisualStyleBackColor = true;
            // 
            // groupBoxAttendees
            // 
            this.groupBoxAttendees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxAttendees.Controls.Add(this.buttonAttendees);
            this.groupBoxAttendees.Controls.Add(this.textBoxAttendees);
            this.groupBoxAttendees.Expanded = true;
            this.groupBoxAttendees.ExpandedBounds = new System.Drawing.Rectangle(65, 0, 16, 16);
            this.groupBoxAttendees.GroupStyle = CallaBex.Controls.GroupStyles.SingleLine;
            this.groupBoxAttendees.Location = new System.Drawing.Point(15, 377);
            this.groupBoxAttendees.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBoxAttendees.Name = "groupBoxAttendees";
            this.groupBoxAttendees.Size = new System.Drawing.Size(634, 68);
            this.groupBoxAttendees.Style = "";
            this.groupBoxAttendees.TabIndex = 3;
            this.groupBoxAttendees.TabStop = false;
            this.groupBoxAttendees.Text = "Asistentes";
            // 
            // buttonAttendees
            // 
            this.buttonAttendees.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonAttendees.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonAttendees.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.buttonAttendees.Location = new System.Drawing.Point(586, 24);
            this.buttonAttendees.Name = "buttonAttendees";
            this.buttonAttendees.Pressed = false;
            this.buttonAttendees.Size = new System.Drawing.Size(27, 27);
            this.buttonAttendees.Style = "";
            this.buttonAttendees.TabIndex = 17;
            this.buttonAttendees.Text = "...";
            this.buttonAttendees.UseVisualStyleBackColor = true;
            // 
            // textBoxAttendees
            // 
            this.textBoxAttendees.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxAttendees.Location = new System.Drawing.Point(22, 28);
            this.textBoxAttendees.Name = "textBoxAttendees";
            this.textBoxAttendees.Size = new System.Drawing.Size(558, 21);
            this.textBoxAttendees.Style = "";
            this.textBoxAttendees.TabIndex = 1;
            // 
            // groupBoxDescription
            // 
            this.groupBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxDescription.Controls.Add(this.textBoxDescription);
            this.groupBoxDescription.Expanded = true;
            this.groupBoxDescription.ExpandedBounds = new System.Drawing.Rectangle(71, 0, 16, 16);
            this.groupBoxDescription.GroupStyle = CallaBex.Controls.GroupStyles.SingleLine;
            this.groupBoxDescription.Location = new System.Drawing.Point(15, 248);
            this.groupBoxDescription.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBoxDescription.Name = "groupBoxDescription";
            this.groupBoxDescription.Size = new System.Drawing.Size(634, 116);
            this.groupBoxDescription.Style = "";
            this.groupBoxDescription.TabIndex = 2;
            this.groupBoxDescription.TabStop = false;
            this.groupBoxDescription.Text = "Descripción";
            // 
            // textBoxDescription
            // 
            this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxDescription.Location = new System.Drawing.Point(22, 26);
            this.textBoxDescription.Multiline = true;
            this.textBoxDescription.Name = "textBoxDescription";
            this.textBoxDescription.Size = new System.Drawing.Size(591, 73);
            this.textBoxDescription.Style = "";
            this.textBoxDescription.TabIndex = 1;
            // 
            // groupBoxCalendar
            // 
            this.groupBoxCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxCalendar.Controls.Add(this.buttonRefreshCalendar);
            this.groupBoxCalendar.Controls.Add(this.comboBoxCalendar);
            this.groupBoxCalendar.Expanded = true;
            this.groupBoxCalendar.ExpandedBounds = new System.Drawing.Rectangle(67, 0, 16, 16);
            this.groupBoxCalendar.GroupStyle = CallaBex.Controls.GroupStyles.SingleLine;
            this.groupBoxCalendar.Location = new System.Drawing.Point(15, 15);
            this.groupBoxCalendar.Name = "groupBoxCalendar";
            this.groupBoxCalendar.Size = new System.Drawing.Size(634, 68);
            this.groupBoxCalendar.Style = "";
            this.groupBoxCalendar.TabIndex = 0;
            this.groupBoxCalendar.TabStop = false;
            this.groupBoxCalendar.Text = "Calendario";
            // 
            // buttonRefreshCalendar
            // 
            this.buttonRefreshCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshCalendar.Image = global::Sage.O365Forms.Properties.Resources.icon_refresh;
            this.buttonRefreshCalendar.Location = new System.Drawing.Point(423, 24);
            this.buttonRefreshCalendar.Name = "buttonRefreshCalendar";
            this.buttonRefreshCalendar.Pressed = false;
            this.buttonRefreshCalendar.Size = new System.Drawing.Size(30, 27);
            this.buttonRefreshCalendar.Style = "";
            this.buttonRefreshCalendar.TabIndex = 1;
            this.buttonRefreshCalendar.UseVisualStyleBackColor = true;
            // 
            // comboBoxCalendar
            // 
            this.comboBoxCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCalendar.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.Themed;
            this.comboBoxCalendar.CustomItemHeight = -1;
            this.comboBoxCalendar.DisplayImageMember = null;
            this.comboBoxCalendar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCalendar.FormattingEnabled = true;
            this.comboBoxCalendar.Location = new System.Drawing.Point(21, 28);
            this.comboBoxCalendar.Name = "comboBoxCalendar";
            this.comboBoxCalendar.Size = new System.Drawing.Size(396, 21);
            this.comboBoxCalendar.Style = "";
            this.comboBoxCalendar.TabIndex = 0;
            // 
            // groupBoxSchedule
            // 
            this.groupBoxSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxSchedule.Controls.Add(this.labelLocation);
            this.groupBoxSchedule.Controls.Add(this.dateTimePickerEndTime);
            this.groupBoxSchedule.Controls.Add(this.checkBoxAllDay);
            this.groupBoxSchedule.Controls.Add(this.labelSubject);
            this.groupBoxSchedule.Controls.Add(this.dateTimePickerStartTime);
            this.groupBoxSchedule.Controls.Add(this.textBoxSubject);
            this.groupBoxSchedule.Controls.Add(this.labelEndDate);
            this.groupBoxSchedule.Controls.Add(this.dateTimePickerStartDate);
            this.groupBoxSchedule.Controls.Add(this.dateTimePickerEndDate);
            this.groupBoxSchedule.Controls.Add(this.labelStartDate);
            this.groupBoxSchedule.Controls.Add(this.textBoxLocation);
            this.groupBoxSchedule.Expanded = true;
            this.groupBoxSchedule.ExpandedBounds = new System.Drawing.Rectangle(83, 0, 16, 16);
            this.groupBoxSchedule.GroupStyle = CallaBex.Controls.GroupStyles.SingleLine;
            this.groupBoxSchedule.Location = new System.Drawing.Point(15, 96);
            this.groupBoxSchedule.Margin = new System.Windows.Forms.Padding(3, 10, 3, 3);
            this.groupBoxSchedule.Name = "groupBoxSchedule";
            this.groupBoxSchedule.Size = new System.Drawing.Size(634, 139);
            this.groupBoxSchedule.Style = "";
            this.groupBoxSchedule.TabIndex = 1;
            this.groupBoxSchedule.TabStop = false;
            this.groupBoxSchedule.Text = "Programación";
            // 
            // labelLocation
            // 
            this.labelLocation.AutoSize = true;
            this.labelLocation.Location = new System.Drawing.Point(21, 55);
            this.labelLocation.Name = "labelLocation";
            this.labelLocation.Size = new System.Drawing.Size(52, 13);
            this.labelLocation.TabIndex = 2;
            this.labelLocation.Text = "Ubicación";
            // 
            // dateTimePickerEndTime
            // 
            this.dateTimePickerEndTime.CustomFormat = "HH:mm";
            this.dateTimePickerEndTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerEndTime.Location = new System.Drawing.Point(202, 107);
            this.dateTimePickerEndTime.Name = "dateTimePickerEndTime";
            this.dateTimePickerEndTime.ShowUpDown = true;
            this.dateTimePickerEndTime.Size = new System.Drawing.Size(63, 21);
            this.dateTimePickerEndTime.TabIndex = 9;
            // 
            // checkBoxAllDay
            // 
            this.checkBoxAllDay.AutoSize = true;
            this.checkBoxAllDay.Location = new System.Drawing.Point(292, 84);
            this.checkBoxAllDay.Name = "checkBoxAllDay";
            this.checkBoxAllDay.Size = new System.Drawing.Size(78, 17);
            this.checkBoxAllDay.Style = "";
            this.checkBoxAllDay.TabIndex = 10;
            this.checkBoxAllDay.Text = "Todo el día";
            this.checkBoxAllDay.UseVisualStyleBackColor = true;
            // 
            // labelSubject
            // 
            this.labelSubject.AutoSize = true;
            this.labelSubject.Location = new System.Drawing.Point(21, 28);
            this.labelSubject.Name = "labelSubject";
            this.labelSubject.Size = new System.Drawing.Size(41, 13);
            this.labelSubject.TabIndex = 0;
            this.labelSubject.Text = "Asunto";
            // 
            // dateTimePickerStartTime
            // 
            this.dateTimePickerStartTime.CustomFormat = "HH:mm";
            this.dateTimePickerStartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerStartTime.Location = new System.Drawing.Point(202, 79);
            this.dateTimePickerStartTime.Name = "dateTimePickerStartTime";
            this.dateTimePickerStartTime.ShowUpDown = true;
            this.dateTimePickerStartTime.Size = new System.Drawing.Size(63, 21);
            this.dateTimePickerStartTime.TabIndex = 6;
            // 
            // textBoxSubject
            // 
            this.textBoxSubject.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxSubject.Location = new System.Drawing.Point(79, 25);
            this.textBoxSubject.Name = "textBoxSubject";
            this.textBoxSubject.Size = new System.Drawing.Size(534, 21);
            this.textBoxSubject.Style = "";
            this.textBoxSubject.TabIndex = 1;
            // 
            // labelEndDate
            // 
            this.labelEndDate.AutoSize = true;
            this.labelEndDate.Location = new System.Drawing.Point(21, 113);
            this.labelEndDate.Name = "labelEndDate";
            this.labelEndDate.Size = new System.Drawing.Size(42, 13);
            this.labelEndDate.TabIndex = 7;
            this.labelEndDate.Text = "Finaliza";
            // 
            // dateTimePickerStartDate
            // 
            this.dateTimePickerStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStartDate.Location = new System.Drawing.Point(79, 79);
            this.dateTimePickerStartDate.Name = "dateTimePickerStartDate";
            this.dateTimePickerStartDate.Size = new System.Drawing.Size(107, 21);
            this.dateTimePickerStartDate.TabIndex = 5;
            // 
            // dateTimePickerEndDate
            // 
            this.dateTimePickerEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerEndDate.Location = new System.Drawing.Point(79, 107);
            this.dateTimePickerEndDate.Name = "dateTimePickerEndDate";
            this.dateTimePickerEndDate.Size = new System.Drawing.Size(107, 21);
            this.dateTimePickerEndDate.TabIndex = 8;
            // 
            // labelStartDate
            // 
            this.labelStartDate.AutoSize = true;
            this.labelStartDate.Location = new System.Drawing.Point(21, 85);
            this.labelStartDate.Name = "labelStartDate";
            this.labelStartDate.Size = new System.Drawing.Size(32, 13);
            this.labelStartDate.TabIndex = 4;
            this.labelStartDate.Text = "Inicio";
            // 
            // textBoxLocation
            // 
            this.textBoxLocation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBoxLocation.Location = new System.Drawing.Point(79, 52);
            this.textBoxLocation.Name = "textBoxLocation";
            this.textBoxLocation.Size = new System.Drawing.Size(534, 21);
            this.textBoxLocation.Style = "";
            this.textBoxLocation.TabIndex = 3;
            // 
            // tabPageEvents
            // 
            this.tabPageEvents.Controls.Add(this.labelEventsCount);
            this.tabPageEvents.Controls.Add(this.dataGridViewEvents);
            this.tabPageEvents.Controls.Add(this.labelCalendarEvents);
            this.tabPageEvents.Controls.Add(this.comboBoxCalendarEvents);
            this.tabPageEvents.Controls.Add(this.buttonRefreshCalendarEvents);
            this.tabPageEvents.Location = new System.Drawing.Point(4, 22);
            this.tabPageEvents.Name = "tabPageEvents";
            this.tabPageEvents.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEvents.Size = new System.Drawing.Size(663, 460);
            this.tabPageEvents.TabIndex = 1;
            this.tabPageEvents.Text = "Eventos";
            this.tabPageEvents.UseVisualStyleBackColor = true;
            // 
            // labelEventsCount
            // 
            this.labelEventsCount.AutoSize = true;
            this.labelEventsCount.Location = new System.Drawing.Point(15, 68);
            this.labelEventsCount.Name = "labelEventsCount";
            this.labelEventsCount.Size = new System.Drawing.Size(118, 13);
            this.labelEventsCount.TabIndex = 6;
            this.labelEventsCount.Text = "0 eventos encontrados";
            // 
            // dataGridViewEvents
            // 
            this.dataGridViewEvents.AllowUserToAddRows = false;
            this.dataGridViewEvents.AllowUserToDeleteColumn = false;
            this.dataGridViewEvents.AllowUserToDeleteRows = false;
            this.dataGridViewEvents.AllowUserToResizeRows = false;
            this.dataGridViewEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnEventSubject,
            this.columnEventStartDateTime,
            this.columnEventEndDateTime});
            this.dataGridViewEvents.DataGridViewStyle = CallaBex.Controls.DataGridViewStyles.Normal;
            this.dataGridViewEvents.DisplayDeleteImage = null;
            this.dataGridViewEvents.Location = new System.Drawing.Point(16, 86);
            this.dataGridViewEvents.Name = "dataGridViewEvents";
            this.dataGridViewEvents.ReadOnly = true;
            this.dataGridViewEvents.RowTemplate.Height = 32;
            this.dataGridViewEvents.ShowRowHeaderSelected = false;
            this.dataGridViewEvents.Size = new System.Drawing.Size(636, 357);
            this.dataGridViewEvents.Style = "";
            this.dataGridViewEvents.TabIndex = 5;
            // 
            // columnEventSubject
            // 
            this.columnEventSubject.DataPropertyName = "Subject";
            this.columnEventSubject.HeaderText = "Asunto";
            this.columnEventSubject.Name = "columnEventSubject";
            this.columnEventSubject.ReadOnly = true;
            this.columnEventSubject.Width = 380;
            // 
            // columnEventStartDateTime
            // 
            this.columnEventStartDateTime.DataPropertyName = "StartDateTime";
            this.columnEventStartDateTime.HeaderText = "Inicio";
            this.columnEventStartDateTime.Name = "columnEventStartDateTime";
            this.columnEventStartDateTime.ReadOnly = true;
            // 
            // columnEventEndDateTime
            // 
            this.columnEventEndDateTime.DataPropertyName = "EndDateTime";
            this.columnEventEndDateTime.HeaderText = "Finaliza";
            this.columnEventEndDateTime.Name = "columnEventEndDateTime";
            this.columnEventEndDateTime.ReadOnly = true;
            // 
            // labelCalendarEvents
            // 
            this.labelCalendarEvents.AutoSize = true;
            this.labelCalendarEvents.Location = new System.Drawing.Point(15, 15);
            this.labelCalendarEvents.Name = "labelCalendarEvents";
            this.labelCalendarEvents.Size = new System.Drawing.Size(58, 13);
            this.labelCalendarEvents.TabIndex = 4;
            this.labelCalendarEvents.Text = "Calendario";
            // 
            // comboBoxCalendarEvents
            // 
            this.comboBoxCalendarEvents.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBoxCalendarEvents.ComboBoxStyle = CallaBex.Controls.ComboBoxStyles.Themed;
            this.comboBoxCalendarEvents.CustomItemHeight = -1;
            this.comboBoxCalendarEvents.DisplayImageMember = null;
            this.comboBoxCalendarEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCalendarEvents.FormattingEnabled = true;
            this.comboBoxCalendarEvents.Location = new System.Drawing.Point(16, 33);
            this.comboBoxCalendarEvents.Name = "comboBoxCalendarEvents";
            this.comboBoxCalendarEvents.Size = new System.Drawing.Size(396, 21);
            this.comboBoxCalendarEvents.Style = "";
            this.comboBoxCalendarEvents.TabIndex = 2;
            // 
            // buttonRefreshCalendarEvents
            // 
            this.buttonRefreshCalendarEvents.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonRefreshCalendarEvents.Image = global::Sage.O365Forms.Properties.Resources.icon_refresh;
            this.buttonRefreshCalendarEvents.Location = new System.Drawing.Point(418, 29);
            this.buttonRefreshCalendarEvents.Name = "buttonRefreshCalendarEvents";
            this.buttonRefreshCalendarEvents.Pressed = false;
            this.buttonRefreshCalendarEvents.Size = new System.Drawing.Size(30, 27);
            this.buttonRefreshCalendarEvents.Style = "";
            this.buttonRefreshCalendarEvents.TabIndex = 3;
            this.buttonRefreshCalendarEvents.UseVisualStyleBackColor = true;
            // 
            // CalendarForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(694, 555);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonGroup);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(710, 594);
            this.Name = "CalendarForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Eventos de Outlook";
            this.buttonGroup.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageNewEvent.ResumeLayout(false);
            this.groupBoxAttendees.ResumeLayout(false);
            this.groupBoxAttendees.PerformLayout();
            this.groupBoxDescription.ResumeLayout(false);
            this.groupBoxDescription.PerformLayout();
            this.groupBoxCalendar.ResumeLayout(false);
            this.groupBoxSchedule.ResumeLayout(false);
            this.groupBoxSchedule.PerformLayout();
            this.tabPageEvents.ResumeLayout(false);
            this.tabPageEvents.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewEvents)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ES.Controls.ButtonGroup buttonGroup;
        private ES.Controls.Button buttonCancel;
        private ES.Controls.Button buttonOK;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageNewEvent;
        private ES.Controls.GroupBox groupBoxAttendees;
        private ES.Controls.Button buttonAttendees;
        private ES.Controls.TextBox textBoxAttendees;
        private ES.Controls.GroupBox groupBoxDescription;
        private ES.Controls.TextBox textBoxDescription;
        private ES.Controls.GroupBox groupBoxSchedule;
        private ES.Controls.CheckBox checkBoxAllDay;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartTime;
        private System.Windows.Forms.DateTimePicker dateTimePickerEndDate;
        private System.Windows.Forms.DateTimePicker dateTimePickerStartDate; 
        private System.Windows.Forms.Label labelEndDate;
        private System.Windows.Forms.Label labelStartDate;
        private System.Windows.Forms.Label labelSubject;
        private ES.Controls.TextBox textBoxSubject;
        private ES.Controls.GroupBox groupBoxCalendar;
        private ES.Controls.Button buttonRefreshCalendar;
        private ES.Controls.ComboBox comboBoxCalendar;
        private System.Windows.Forms.TabPage tabPageEvents;
        private ES.Controls.DataGridView dataGridViewEvents;
        private System.Windows.Forms.Label labelCalendarEvents;
        private ES.Controls.Button buttonRefreshCalendarEvents;
        private ES.Controls.ComboBox comboBoxCalendarEvents;
        private System.Windows.Forms.Label labelEventsCount;
        private ES.Controls.Button buttonCalendar;
        private System.Windows.Forms.Label labelLocation;
        private ES.Controls.TextBox textBoxLocation;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnEventSubject;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnEventStartDateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnEventEndDateTime;
    }
}
