/*
 * An Outlook add-in that prefills a mail message's deferred delivery time when the compose
 * window's built-in delay-delivery command is pressed. Once startup completes, it builds a
 * per-profile registry path from the Outlook major version and current profile name and keeps it
 * in sParam. The ribbon handler opens that key under the current user hive and reads a day offset,
 * a time of day and a weekend-skip flag. It then computes the target moment and writes it to the
 * message, but only if the message has no other deferred time set.
 */
namespace SetDeliveryTime
{
   using System;
   using System.Reflection;
   using System.Windows.Forms;
   using AddinExpress.MSO;
   using Outlook = Microsoft.Office.Interop.Outlook;
   using System.Runtime.InteropServices;
   using System.Resources;
   using System.Globalization;
   using Microsoft.Win32;

   [
   GuidAttribute("88F2F73F-0FF6-47F4-95E3-74E2E04EBE2D"),
   ProgId("SetDeliveryTime.AddinModule")
   ]
   public partial class AddinModule : ADXAddinModule
   {
      /// <summary>
      /// Root hive for every settings lookup; the handler opens the sParam subkey relative to it.
      /// </summary>
      private readonly RegistryKey rkey = Registry.CurrentUser;
      /// <summary>
      /// Stays empty until startup succeeds in building the profile path, so a command pressed
      /// before then looks up an empty subkey path.
      /// </summary>
      internal string sParam = string.Empty;

      public AddinModule()
      {
         Application.EnableVisualStyles();
         InitializeComponent();
      }

      /// <summary>
      /// Creates the container lazily, so callers get a usable container even before
      /// InitializeComponent has set one.
      /// </summary>
      public override System.ComponentModel.IContainer GetContainer()
      {
         if (components == null)
            components = new System.ComponentModel.Container();

         return components;
      }

      /// <summary>
      /// Runs during COM registration of the assembly, and the unregister function runs during
      /// removal.
      /// </summary>
      [System.Runtime.InteropServices.ComRegisterFunction]
      public static void AddinRegister(Type t)
      {
         ADXRegister(t);
      }
      [System.Runtime.InteropServices.ComUnregisterFunction]
      public static void AddinUnregister(Type t)
      {
         ADXUnregister(t);
      }
      public override void UninstallControls()
      {
         base.UninstallControls();
      }

      /// <summary>
      /// Returns null if the running module is not this type.
      /// </summary>
      public static new AddinModule CurrentInstance
      {
         get
         {
            return ADXAddinModule.CurrentInstance as AddinModule;
         }
      }
      public Outlook._Application OutlookApp
      {
         get
         {
            return this.HostApplication as Outlook._Application;
         }
      }

      private void AddinModule_AddinStartupComplete(object sender, EventArgs e)
      {
            try
            {
                // For a version such as "16.0.x", this takes "16", giving the path
                // Software\Microsoft\Office\16.0\Outlook\Profiles\<profile>.
                string sMSO = OutlookApp.Version.Substring(0, 2);
                Outlook.NameSpace objNS = null;
                // A failure to get the MAPI namespace is swallowed and leaves sParam empty.
                try
                {
                    objNS = OutlookApp.GetNamespace("MAPI");
                } catch {}
                if (objNS != null)
                {
                  string sProfileName = objNS.CurrentProfileName;
                  if (!string.IsNullOrEmpty(sMSO) && !string.IsNullOrEmpty(sProfileName))
                  {
                     sParam = "Software\\Microsoft\\Office" + "\\" + sMSO + ".0" + "\\Outlook\\Profiles" + "\\" + sProfileName;
                  }
               }
            }
            catch
            { }
        }
      /// <summary>
      /// Mode 1 yields "[Name DEMO]", and any other value yields "Name ver. a.b.c.d". A reflection
      /// failure leaves its part empty rather than throwing.
      /// </summary>
      public string GetDllNameVersionTag(int mode)
      {
         string strName = string.Empty;
         try { strName = System.Reflection.Assembly.GetExecutingAssembly().GetName().Name; } catch { }
         string strV = string.Empty;
         try { strV = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString(); } catch { }
         string s = string.Empty;
         if (mode == 1)
         {
            s = "[" + strName + " DEMO]";
         }
         else
         {
            s = strName + " ver. " + strV;
         }
         return s;
      }
   
      private void AdxRibbonCommand1_OnAction(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e)
      {
            if (pressed)
            {
                if (control.Context is Microsoft.Office.Interop.Outlook.Inspector)
                {
                    Microsoft.Office.Interop.Outlook.Inspector objInsp = control.Context as Microsoft.Office.Interop.Outlook.Inspector;
                    if (objInsp.CurrentItem is Microsoft.Office.Interop.Outlook.MailItem)
                    {
                        Microsoft.Office.Interop.Outlook.MailItem objMI = null;
                        try
                        {
                            objMI = objInsp.CurrentItem as Microsoft.Office.Interop.Outlook.MailItem;
                        }
                        catch
                        { }
                        if (objMI != null)
                        {
                            // The time is only changed when it equals this fixed date, so any
                            // other time already on the message is kept.
                            if (objMI.DeferredDeliveryTime == DateTime.Parse("1/1/4501 12:00:00 AM", CultureInfo.InvariantCulture))
                            {
                                int iDay = 0;
                                string sTime = "7:00 PM";
                                bool bSkipWeekend = false;

                                Microsoft.Win32.RegistryKey key = null;
                                try
                                {
                                    key = rkey.OpenSubKey(sParam);
                                }
                                catch { }
                                if (key != null)
                                {
                                    try
                                    {
                                        // The cast succeeds only for a DWORD value. Any other type
                                        // throws here, and the throw is swallowed, leaving the
                                        // default.
                                        iDay = (int)key.GetValue("SetDeliveryTime_Day", 0);
                                    }
                                    catch { }
                                    try
                                    {
                                        sTime = (string)key.GetValue("SetDeliveryTime_Time", "7:00 PM");
                                    }
                                    catch { }
                                    try
                                    {
                                        // Convert.ToBoolean accepts a numeric value (nonzero means
                                        // true) or the strings "True" or "False".
                                        bSkipWeekend = Convert.ToBoolean(key.GetValue("SkipWeekend", false));
                                    }
                                    catch { }
                                    key.Close();
                                }

                                DateTime dtaNow = DateTime.Now;
                                // Only an offset of exactly 1 moves to the next day, and any other
                                // value keeps today. With the skip flag set, Friday gains 3 days
                                // and Saturday gains 2, both landing on Monday. Every other day
                                // gains 1, so Sunday also becomes Monday.
                                if (iDay == 1)
                                {
                                    if (bSkipWeekend && dtaNow.DayOfWeek == DayOfWeek.Friday)
                                    {
                                        dtaNow = dtaNow.AddDays(3);
                                    }
                                    else if(bSkipWeekend && dtaNow.DayOfWeek == DayOfWeek.Saturday)
                                    {
                                        dtaNow = dtaNow.AddDays(2);
                                    }
                                    else
                                    {
                                        dtaNow = dtaNow.AddDays(1);
                                    }
                                }
                                // Parsed with the current culture, and only its hour and minute
                                // are used.
                                DateTime dtaTime = Convert.ToDateTime(sTime);

                                // For example, Friday with the skip flag and "7:00 PM" gives
                                // Monday's date at 19:00 with zero seconds.
                                dtaNow = dtaNow.Date.AddHours(dtaTime.Hour).AddMinutes(dtaTime.Minute);

                                objMI.DeferredDeliveryTime = dtaNow;
                             }
                            try
                            {
                                // Releases the reference to the mail item taken from the inspector
                                // once its field has been written or checked.
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(objMI);
                                objMI = null;
                            }
                            catch { }
                        }
                    }
                }
            }
            // Leaving Cancel false lets Outlook's own delay-delivery action still run after the
            // value is prefilled.
            e.Cancel = false;
        }
   }
}
