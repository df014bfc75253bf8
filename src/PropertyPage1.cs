/*
 * Loads the Delay Delivery settings from the add-in's per-profile registry key into three controls
 * and writes them back on Apply. Setting the controls in Load fires Control_Changed, so Load
 * clears Dirty afterwards. Only a later edit marks the page dirty, and that is what makes the
 * Options dialog call Apply.
 */
namespace SetDeliveryTime
{
   using System;
   using System.Globalization;
   using AddinExpress.MSO;
   using Microsoft.Win32;

   public partial class PropertyPage1 : ADXOlPropertyPage
   {
      public PropertyPage1()
      {
         InitializeComponent();
      }

      private void PropertyPage1_Load(object sender, EventArgs e)
      {
         labelVersion.Text = AddinModule.CurrentInstance.GetDllNameVersionTag(0);
         // Shows what the Delay Delivery handler reads, with its defaults where nothing is stored.
         using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinModule.CurrentInstance.sParam))
         {
            // Only a stored integer 1 selects "Next day"; a missing key or any other value gives
            // "Today".
            comboBoxDay.SelectedIndex = 1.Equals(key?.GetValue("SetDeliveryTime_Day")) ? 1 : 0;
            // Only the time of day is kept and is placed on today's date, so "8:30 AM" becomes
            // today at 08:30.
            dateTimePickerTime.Value = DateTime.Today + Convert.ToDateTime(key?.GetValue("SetDeliveryTime_Time") ?? "7:00 PM").TimeOfDay;
            checkBoxSkipWeekend.Checked = Convert.ToBoolean(key?.GetValue("SkipWeekend") ?? false);
         }
         Dirty = false;
      }

      private void Control_Changed(object sender, EventArgs e)
      {
         Dirty = true;
      }

      private void PropertyPage1_Apply(object sender, EventArgs e)
      {
         using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinModule.CurrentInstance.sParam))
         {
            key.SetValue("SetDeliveryTime_Day", comboBoxDay.SelectedIndex, RegistryValueKind.DWord);
            // The invariant culture keeps the designator as AM or PM, giving strings such as "9:00
            // PM".
            key.SetValue("SetDeliveryTime_Time", dateTimePickerTime.Value.ToString("h:mm tt", CultureInfo.InvariantCulture));
            key.SetValue("SkipWeekend", checkBoxSkipWeekend.Checked ? 1 : 0, RegistryValueKind.DWord);
         }
      }
   }
}
