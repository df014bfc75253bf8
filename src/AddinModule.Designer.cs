namespace SetDeliveryTime
{
   using AddinExpress.MSO;

   partial class AddinModule
   {
      private System.ComponentModel.IContainer components;

      private ADXRibbonCommand adxRibbonCommand1;
      private ADXOutlookAppEvents adxOutlookAppEvents1;

      protected override void Dispose(bool disposing)
      {
         if (disposing && components != null)
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.adxRibbonCommand1 = new AddinExpress.MSO.ADXRibbonCommand(this.components);
         this.adxOutlookAppEvents1 = new AddinExpress.MSO.ADXOutlookAppEvents(this.components);
         // 
         // adxRibbonCommand1
         // 
         this.adxRibbonCommand1.ActionTarget = AddinExpress.MSO.ADXRibbonCommandTarget.NonCustomAction;
         this.adxRibbonCommand1.Id = "adxRibbonCommand_d31539850956439db17112aa6de0dc1b";
         this.adxRibbonCommand1.IdMso = "DelayDeliveryOutlook";
         this.adxRibbonCommand1.Ribbons = AddinExpress.MSO.ADXRibbons.msrOutlookMailCompose;
         this.adxRibbonCommand1.OnAction += new AddinExpress.MSO.ADXRibbonCommand_EventHandler(this.AdxRibbonCommand1_OnAction);
         // 
         // AddinModule
         // 
         this.AddinName = "SetDeliveryTime";
         this.Description = "SetDeliveryTime allows you to set the default value for the \'Do not deliver before:" +
         "\' parameter in Outlook.";
         this.Namespace = "SetDeliveryTime";
         this.PageTitle = "SetDeliveryTime";
         this.PageType = "SetDeliveryTime.PropertyPage1";
         this.SupportedApps = AddinExpress.MSO.ADXOfficeHostApp.ohaOutlook;
         this.AddinStartupComplete += new AddinExpress.MSO.ADXEvents_EventHandler(this.AddinModule_AddinStartupComplete);

      }
   }
}
