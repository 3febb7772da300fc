/*
 * Supplies the sound card step of the hardware wizard as a single page. One SoundAdapterPage is
 * created with the manager and attached to the wizard passed to the constructor. GetPages and
 * GetPageThread both return that same page instance.
 */
using System.Collections;

using VpxClientCommon.WizardFramework;


namespace VpxClient.VMConfig.HWzInternals.SoundCard
{
    internal class SoundCardPageManager : HWzPageManager                                     
    {
        private SoundAdapterPage mSoundAdapterPage = new SoundAdapterPage();

        public SoundCardPageManager( TocWizard myBoss ) : base( myBoss )     
        {
            mSoundAdapterPage.AttachPageWizard( myBoss );
        }



        public override IEnumerable GetPages()
        {
            // A new list is built on each call, but it always holds the one page created with the
            // manager, so control state on that page carries over between calls.
            return new ArrayList( new object[] { mSoundAdapterPage } );
        }

        public override IEnumerable GetPageThread()
        {
            return new ArrayList( new object[] { mSoundAdapterPage } );
        }



        protected override void UnhookEventHandlers( VirtualDeviceBuilder data )
        {
            base.UnhookEventHandlers( data );
        }

    }
}
