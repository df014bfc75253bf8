// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook): only the members that
// SetDeliveryTime calls, as plain classes that the host side fills in.
namespace Microsoft.Office.Interop.Outlook
{
   using System;

   public class _Application
   {
      private readonly NameSpace mapi = new NameSpace();

      public _Application(string version, string profileName)
      {
         Version = version;
         mapi.CurrentProfileName = profileName;
      }

      public string Version { get; }

      public NameSpace GetNamespace(string Type)
      {
         if (Type != "MAPI")
            throw new ArgumentException("Unknown namespace type: " + Type);
         return mapi;
      }
   }

   public class NameSpace
   {
      public string CurrentProfileName { get; set; }
   }

   public class Inspector
   {
      public object CurrentItem { get; set; }
   }

   public class MailItem
   {
      // 1/1/4501 00:00 is Outlook's value for "not set".
      public DateTime DeferredDeliveryTime { get; set; } = new DateTime(4501, 1, 1);
   }
}
