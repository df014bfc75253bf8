// Plays Outlook's and regasm's part for the add-in: register, unregister, delay [profile],
// options [profile].
namespace SetDeliveryTime.Example
{
   using System;
   using System.Linq;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using AddinExpress.MSO;
   using Microsoft.Win32;
   using Outlook = Microsoft.Office.Interop.Outlook;

   internal static class Program
   {
      /// <summary>
      /// Key path is the add-in's ProgID under the current user's Outlook Addins key, taken from a
      /// ProgId attribute or else the full type name, and it is shared by the register report and
      /// the guard below, so renaming AddinModule moves it.
      /// </summary>
      private static readonly string AddinKey = "Software\\Microsoft\\Office\\Outlook\\Addins\\" + Marshal.GenerateProgIdForType(typeof(AddinModule));

      /// <summary>
      /// Windows Forms needs a single-threaded apartment for the modal Options dialog shown by
      /// ShowOptions.
      /// </summary>
      [STAThread]
      private static int Main(string[] args)
      {
         // With no argument the command is empty, matches nothing, and ends in the usage message
         // with exit code 2.
         string command = args.Length > 0 ? args[0] : string.Empty;
         if (command == "register" || command == "unregister")
         {
            if (command == "register")
               AddinModule.AddinRegister(typeof(AddinModule));
            else
               AddinModule.AddinUnregister(typeof(AddinModule));
            // Reopening the key after the call shows the outcome: every value as name=value after
            // register, or "gone" once unregister has removed the key.
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinKey))
               Console.WriteLine(key == null ? AddinKey + ": gone" : AddinKey + ": " + string.Join(", ", key.GetValueNames().Select(n => n + "=" + key.GetValue(n))));
            // Exit codes are 0 for success, 1 when the add-in is not registered and 2 for a bad
            // command.
            return 0;
         }
         if (command != "delay" && command != "options")
         {
            Console.Error.WriteLine("usage: register | unregister | delay [profile] | options [profile]");
            return 2;
         }
         using (RegistryKey key = Registry.CurrentUser.OpenSubKey(AddinKey))
         {
            // The boxed value must equal the integer 3, so a missing value, a missing key or the
            // string "3" all count as not registered.
            if (key == null || !3.Equals(key.GetValue("LoadBehavior")))
            {
               Console.Error.WriteLine("SetDeliveryTime is not registered for Outlook.");
               return 1;
            }
         }
         var module = new AddinModule();
         // The optional second argument names the profile, defaulting to "Outlook", and the module
         // is started before the page or the ribbon command is used.
         module.Startup(new Outlook._Application("16.0.0.0", args.Length > 1 ? args[1] : "Outlook"));
         if (command == "options")
         {
            ShowOptions(module);
            return 0;
         }
         var mail = new Outlook.MailItem();
         // First throws if no component has this IdMso, which ends the program with an exception
         // instead of an exit code.
         ADXRibbonCommand delayDelivery = module.GetContainer().Components.OfType<ADXRibbonCommand>().First(c => c.IdMso == "DelayDeliveryOutlook");
         bool dialogOpens = delayDelivery.Press(new Outlook.Inspector { CurrentItem = mail }, true);
         // The day name follows the current culture; with nothing stored this prints today's date
         // at 7:00 PM.
         Console.WriteLine("Do not deliver before: " + mail.DeferredDeliveryTime.ToString("dddd yyyy-MM-dd h:mm tt"));
         Console.WriteLine("Outlook's Delay Delivery dialog opens: " + (dialogOpens ? "yes" : "no"));
         return 0;
      }

      // Outlook's Options dialog: a tab titled PageTitle holding the page; OK applies it when Dirty.
      private static void ShowOptions(AddinModule module)
      {
         ADXOlPropertyPage page = module.CreatePropertyPage();
         page.Dock = DockStyle.Fill;
         var tab = new TabPage(module.PageTitle);
         tab.Controls.Add(page);
         var tabs = new TabControl { Dock = DockStyle.Fill };
         tabs.TabPages.Add(tab);
         var options = new Form { Text = "Options" };
         options.Controls.Add(tabs);
         options.Controls.Add(new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK });
         // Closing the window instead of pressing OK gives Cancel, and an untouched page is not
         // dirty, so in both cases nothing is written.
         if (options.ShowDialog() == DialogResult.OK && page.Dirty)
            page.DoApply();
      }
   }
}
