/*
 * These xUnit tests drive the add-in module the way Outlook would, each on a fresh module started
 * for a test-only profile. A test seeds settings under that profile's registry key and then either
 * presses the Delay Delivery ribbon command on a new mail or builds the options page. It then
 * checks the mail's deferred delivery time or the stored values. xUnit creates one instance per
 * test, so the constructor and Dispose wrap every test, and deleting the key keeps settings from
 * leaking between them.
 */
namespace SetDeliveryTime.Tests
{
   using System;
   using System.Linq;
   using System.Windows.Forms;
   using AddinExpress.MSO;
   using Microsoft.Win32;
   using Xunit;
   using Outlook = Microsoft.Office.Interop.Outlook;

   public class AddinModuleTests : IDisposable
   {
      private const string Profile = "SetDeliveryTimeTests";
      /// <summary>
      /// Values written here are the ones the options page shows and the Delay Delivery command
      /// uses, as the tests below show.
      /// </summary>
      private const string ProfileKey = "Software\\Microsoft\\Office\\16.0\\Outlook\\Profiles\\" + Profile;
      private readonly AddinModule module = new AddinModule();

      public AddinModuleTests()
      {
         module.Startup(new Outlook._Application("16.0.0.0", Profile));
      }

      public void Dispose()
      {
         // Passing false avoids an exception for tests that never created the key.
         Registry.CurrentUser.DeleteSubKeyTree(ProfileKey, false);
         module.Dispose();
      }

      private bool PressDelayDelivery(Outlook.MailItem mail)
      {
         // Single also fails the test if the command is registered more than once.
         ADXRibbonCommand command = module.GetContainer().Components.OfType<ADXRibbonCommand>().Single(c => c.IdMso == "DelayDeliveryOutlook");
         return command.Press(new Outlook.Inspector { CurrentItem = mail }, true);
      }

      [Fact]
      public void StoredDayAndTimeGiveTomorrowAtThatTime()
      {
         using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProfileKey))
         {
            key.SetValue("SetDeliveryTime_Day", 1, RegistryValueKind.DWord);
            key.SetValue("SetDeliveryTime_Time", "8:30 AM");
         }
         var mail = new Outlook.MailItem();
         Assert.True(PressDelayDelivery(mail));
         // Day 1 with "8:30 AM" pressed on 2030-05-06 gives 2030-05-07 08:30.
         Assert.Equal(DateTime.Today.AddDays(1).AddHours(8).AddMinutes(30), mail.DeferredDeliveryTime);
      }

      [Fact]
      public void NoStoredValuesGiveTodayAt7PM()
      {
         var mail = new Outlook.MailItem();
         PressDelayDelivery(mail);
         Assert.Equal(DateTime.Today.AddHours(19), mail.DeferredDeliveryTime);
      }

      [Fact]
      public void ChosenTimeIsLeftAlone()
      {
         var chosen = new DateTime(2030, 5, 6, 10, 15, 0);
         // A deferred time that is already set must survive the press unchanged.
         var mail = new Outlook.MailItem { DeferredDeliveryTime = chosen };
         Assert.True(PressDelayDelivery(mail));
         Assert.Equal(chosen, mail.DeferredDeliveryTime);
      }

      [Fact]
      public void RegisterWritesOutlookAddinsKeyAndUnregisterRemovesIt()
      {
         const string AddinKey = "Software\\Microsoft\\Office\\Outlook\\Addins\\SetDeliveryTime.AddinModule";
         AddinModule.AddinRegister(typeof(AddinModule));
         using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinKey))
         {
            Assert.Equal("SetDeliveryTime", key.GetValue("FriendlyName"));
            Assert.Equal(3, key.GetValue("LoadBehavior"));
         }
         AddinModule.AddinUnregister(typeof(AddinModule));
         // Unregister removes the whole key, not only its values.
         Assert.Null(Registry.CurrentUser.OpenSubKey(AddinKey));
      }

      [Fact]
      public void OptionsPageShowsStoredValuesAndApplyStoresChanges()
      {
         using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ProfileKey))
            key.SetValue("SetDeliveryTime_Time", "8:30 AM");
         ADXOlPropertyPage page = module.CreatePropertyPage();
         // Creating the control raises Load, which fills the controls from the registry before
         // they are read.
         page.CreateControl();
         ComboBox day = page.Controls.OfType<ComboBox>().Single();
         DateTimePicker time = page.Controls.OfType<DateTimePicker>().Single();
         Assert.Equal(0, day.SelectedIndex);
         Assert.Equal(new TimeSpan(8, 30, 0), time.Value.TimeOfDay);
         // With SkipWeekend unset the box is unchecked, and Day unset gives index 0.
         Assert.False(page.Controls.OfType<CheckBox>().Single().Checked);
         Assert.False(page.Dirty);

         day.SelectedIndex = 1;
         time.Value = DateTime.Today.AddHours(21);
         // Edits after Load must set Dirty, or the Options dialog would skip Apply.
         Assert.True(page.Dirty);
         page.DoApply();
         using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ProfileKey))
         {
            Assert.Equal(1, key.GetValue("SetDeliveryTime_Day"));
            // SkipWeekend is written as 0 even though it was never stored before.
            Assert.Equal("9:00 PM", key.GetValue("SetDeliveryTime_Time"));
            Assert.Equal(0, key.GetValue("SkipWeekend"));
         }
         var mail = new Outlook.MailItem();
         PressDelayDelivery(mail);
         // The values saved by the page drive the command: next day at 21:00.
         Assert.Equal(DateTime.Today.AddDays(1).AddHours(21), mail.DeferredDeliveryTime);
      }

      [Fact]
      public void DllNameVersionTag()
      {
         Assert.Equal("SetDeliveryTime ver. 1.0.0.0", module.GetDllNameVersionTag(0));
         // Index 0 gives the name and version, and index 1 gives a bracketed tag.
         Assert.Equal("[SetDeliveryTime DEMO]", module.GetDllNameVersionTag(1));
      }
   }
}
