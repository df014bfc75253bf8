namespace SetDeliveryTime
{
   using System.Windows.Forms;

   partial class PropertyPage1
   {
      private ComboBox comboBoxDay;
      private DateTimePicker dateTimePickerTime;
      private CheckBox checkBoxSkipWeekend;
      private Label labelVersion;

      private void InitializeComponent()
      {
         this.comboBoxDay = new System.Windows.Forms.ComboBox();
         this.dateTimePickerTime = new System.Windows.Forms.DateTimePicker();
         this.checkBoxSkipWeekend = new System.Windows.Forms.CheckBox();
         this.labelVersion = new System.Windows.Forms.Label();
         // 
         // comboBoxDay
         // 
         this.comboBoxDay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.comboBoxDay.Items.AddRange(new object[] { "Today", "Next day" });
         this.comboBoxDay.Location = new System.Drawing.Point(12, 12);
         this.comboBoxDay.SelectedIndexChanged += new System.EventHandler(this.Control_Changed);
         // 
         // dateTimePickerTime
         // 
         this.dateTimePickerTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
         this.dateTimePickerTime.CustomFormat = "h:mm tt";
         this.dateTimePickerTime.ShowUpDown = true;
         this.dateTimePickerTime.Location = new System.Drawing.Point(12, 44);
         this.dateTimePickerTime.ValueChanged += new System.EventHandler(this.Control_Changed);
         // 
         // checkBoxSkipWeekend
         // 
         this.checkBoxSkipWeekend.AutoSize = true;
         this.checkBoxSkipWeekend.Text = "Skip weekend";
         this.checkBoxSkipWeekend.Location = new System.Drawing.Point(12, 76);
         this.checkBoxSkipWeekend.CheckedChanged += new System.EventHandler(this.Control_Changed);
         // 
         // labelVersion
         // 
         this.labelVersion.AutoSize = true;
         this.labelVersion.Location = new System.Drawing.Point(12, 108);
         // 
         // PropertyPage1
         // 
         this.Controls.Add(this.comboBoxDay);
         this.Controls.Add(this.dateTimePickerTime);
         this.Controls.Add(this.checkBoxSkipWeekend);
         this.Controls.Add(this.labelVersion);
         this.Load += new System.EventHandler(this.PropertyPage1_Load);
         this.Apply += new System.EventHandler(this.PropertyPage1_Apply);
      }
   }
}
