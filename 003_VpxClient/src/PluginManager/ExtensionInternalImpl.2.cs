using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Vmomi = EvteTo.Vim;
using VmomiSupport = EvteTo.Vim;
using VpxClient.Common;

namespace VpxClient.PluginManager
{
   // All the plugins expose their ExtensionData objects only via these interface methods
   // so that when a plugin is un-loaded, all access via these interfaces can be cut off.
   // this prevents unrealiable plugin code from being able to provide reference to their
   // internal code which might persiste beyond their life-time.
   // * This is to be used only by plugins.*

   /// <summary>
   /// The ExtensionInternalImpl class. This class is for internal use and not
   /// for the public consumption.
   /// This class encapsulates all the Framework related data that the Extensions expose.
   /// </summary>
   internal class ExtensionInternalImpl
   {
      /// <summary>
      /// Base for plugin-facing objects: activation fires at most once, and context changes fire
      /// only when enabled.
      /// </summary>
      public delegate void Activation(ViewImpl view);
      public delegate void ContextChanged(IList context);

      public event Activation NotifyActivationEvent;
      public event ContextChanged NotifyContextChangeEvent;

      private bool mActivationNotified = false;

      protected IList mContext;

      public void NotifyActivation()
      {
         // The flag is set only after a handler actually ran, so activations raised before anyone
         // subscribes are retried later rather than lost.
         if (mActivationNotified == false)
         {
            if (NotifyActivationEvent != null)
            {
               // Handlers always receive null, not the view.
               NotifyActivationEvent(null);
               mActivationNotified = true;
            }
         }
      }

      public void NotifyContextChange()
      {
         // Gated by NotifyActivationOnContextChange, which is false unless a subclass such as
         // ToolbarImpl turns it on.
         if (NotifyOnContextChange)
         {
            if (NotifyContextChangeEvent != null)
            {
               NotifyContextChangeEvent(mContext);
            }
         }
      }

      public IList Context
      {
         get { return mContext; }
         set { mContext = value; }
      }

      public bool NotifyActivationOnContextChange = false;
      public bool NotifyOnContextChange
      {
         get { return NotifyActivationOnContextChange; }
      }
   }
}
