/*
 * Writes the sound adapter rows of the wizard summary from the current choices of the attached
 * SoundCardBuilder. If the attached builder is not a SoundCardBuilder, nothing is written. The
 * Default switch choice writes a localized default-adapter text. Any other choice writes the
 * selected adapter, followed by the connect-at-power-on row.
 */
using System;

namespace VpxClient.VMConfig.HWzInternals.SoundCard {

    /// <summary>
    /// Summary description for SoundCardSummaryBuilder.
    /// </summary>
    internal class SoundCardSummaryBuilder : DeviceSummaryBuilder {

        public SoundCardSummaryBuilder() {
            // empty
        }

        /// <summary>
        /// Write the summary to wizard summary page.
        /// </summary>
        public override void BuildDeviceSummary() {
            SoundCardBuilder soundCardBuilder = DeviceBuilder as SoundCardBuilder;
            if ( null != soundCardBuilder ) {

                // device type
                string strDevice = VpxClient.Common.Localization.Resource.GetString( "SoundCard.SoundCardSummaryBuilder.SoundAdapter" );

                System.Int32 deviceChoice = soundCardBuilder.EnumSoundAdapterSwitch.GetChoice();

                // Choice 0 maps to Default. Any other value, such as 1 (Specific), takes the else
                // branch.
                if ( SoundCard.SoundCardBuilder.EnumSoundAdapter.Default == (SoundCard.SoundCardBuilder.EnumSoundAdapter)deviceChoice ) {
                    SummaryWriter.AddSummaryItem( strDevice, VpxClient.Common.Localization.Resource.GetString( "SoundCard.SoundCardSummaryBuilder.Usedefaultsoundadapter" ) );

                } else {
                    string strValue = string.Empty;

                    object soundAdapterChoice = soundCardBuilder.SoundAdapters.SelectedItem;
                    //Do not localize the strValue    
                    strValue = string.Format("{0}", soundAdapterChoice);

                    SummaryWriter.AddSummaryItem( strDevice, strValue );
                }
	
                // connectedOnPowerOn
                AppendConnectableSummary();
            }
        }

    }
}
