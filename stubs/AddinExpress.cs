// Stand-in for Add-in Express (AddinExpress.MSO): only the members that SetDeliveryTime calls, plus
// the host-side calls by which Office drives an add-in through the framework (Startup, Press,
// CreatePropertyPage, DoApply). Registration writes Outlook's Addins key under HKCU for real.
namespace AddinExpress.MSO
{
   using System;
   using System.ComponentModel;
   using System.Runtime.InteropServices;
   using System.Windows.Forms;
   using Microsoft.Win32;

   public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
   public delegate void ADXRibbonCommand_EventHandler(object sender, IRibbonControl control, bool pressed, ADXCancelEventArgs e);

   public enum ADXRibbonCommandTarget { NonCustomAction }
   public enum ADXRibbons { msrOutlookMailCompose }
   public enum ADXOfficeHostApp { ohaOutlook }

   public interface IRibbonControl
   {
      object Context { get; }
   }

   public class ADXCancelEventArgs : EventArgs
   {
      public bool Cancel { get; set; }
   }

   public class ADXAddinModule : Component
   {
      private const string AddinsKey = "Software\\Microsoft\\Office\\Outlook\\Addins\\";

      public ADXAddinModule()
      {
         CurrentInstance = this;
      }

      public static ADXAddinModule CurrentInstance { get; private set; }
      public object HostApplication { get; private set; }
      public string AddinName { get; set; }
      public string Description { get; set; }
      public string Namespace { get; set; }
      public string PageTitle { get; set; }
      public string PageType { get; set; }
      public ADXOfficeHostApp SupportedApps { get; set; }

      public event ADXEvents_EventHandler AddinStartupComplete;

      public virtual IContainer GetContainer()
      {
         return null;
      }

      public virtual void UninstallControls()
      {
      }

      // Host side: Outlook has loaded the add-in and hands it its Application object.
      public void Startup(object hostApplication)
      {
         HostApplication = hostApplication;
         AddinStartupComplete?.Invoke(this, EventArgs.Empty);
      }

      // Host side: Outlook's Options dialog creates the page named by PageType.
      public ADXOlPropertyPage CreatePropertyPage()
      {
         return (ADXOlPropertyPage)Activator.CreateInstance(GetType().Assembly.GetType(PageType, true));
      }

      public static void ADXRegister(Type t)
      {
         using (var module = (ADXAddinModule)Activator.CreateInstance(t))
         using (RegistryKey key = Registry.CurrentUser.CreateSubKey(AddinsKey + Marshal.GenerateProgIdForType(t)))
         {
            key.SetValue("FriendlyName", module.AddinName);
            key.SetValue("Description", module.Description);
            key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
         }
      }

      public static void ADXUnregister(Type t)
      {
         using (var module = (ADXAddinModule)Activator.CreateInstance(t))
            module.UninstallControls();
         Registry.CurrentUser.DeleteSubKeyTree(AddinsKey + Marshal.GenerateProgIdForType(t), false);
      }
   }

   public class ADXRibbonCommand : Component, IRibbonControl
   {
      public ADXRibbonCommand(IContainer container)
      {
         container.Add(this);
      }

      public ADXRibbonCommandTarget ActionTarget { get; set; }
      public string Id { get; set; }
      public string IdMso { get; set; }
      public ADXRibbons Ribbons { get; set; }
      public object Context { get; private set; }

      public event ADXRibbonCommand_EventHandler OnAction;

      // Host side: the user presses the command in the window given as context. Returns whether
      // Outlook's built-in command goes on.
      public bool Press(object context, bool pressed)
      {
         Context = context;
         var e = new ADXCancelEventArgs();
         OnAction?.Invoke(this, this, pressed, e);
         return !e.Cancel;
      }
   }

   public class ADXOutlookAppEvents : Component
   {
      public ADXOutlookAppEvents(IContainer container)
      {
         container.Add(this);
      }
   }

   public class ADXOlPropertyPage : UserControl
   {
      public bool Dirty { get; set; }

      public event EventHandler Apply;

      // Host side: OK in Outlook's Options dialog applies the page.
      public void DoApply()
      {
         Apply?.Invoke(this, EventArgs.Empty);
         Dirty = false;
      }
   }
}
