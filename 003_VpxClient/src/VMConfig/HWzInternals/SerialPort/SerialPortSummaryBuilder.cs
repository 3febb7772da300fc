/*
 * Writes the summary rows for a serial port device into whatever SummaryWriter the caller
 * attached. BuildDeviceSummary first checks that the attached device builder is a
 * VirtualSerialPortBuilder. It then writes a port-type row and the rows for the chosen backing.
 * For a physical port that is the selected port, for a file the output path, and for a pipe the
 * name and both pipe ends. Advanced options follow: the base class's connectable rows and a yes/no
 * row for yielding the CPU on poll.
 */
using System.Text;
using System.Resources;
using System.Windows.Forms;


namespace VpxClient.VMConfig.HWzInternals.SerialPort {
   internal class SerialPortSummaryBuilder : DeviceSummaryBuilder {
      public SerialPortSummaryBuilder() {
      }

      #region Overrides
      protected override bool CheckValid() {
         // Adds a type check on the device builder to whatever the base class already requires.
         bool validBuilders = base.CheckValid() &&
                              DeviceBuilder is VirtualSerialPortBuilder;

         return validBuilders;
      }
      /// <summary>
      /// Build summary for item of type VirtualSerialPortBuilder
      /// </summary>
      public override void BuildDeviceSummary() {
         // If the check fails, a debug assert fires and nothing is written, not even the advanced
         // options.
         if (!this.CheckValid()) {
            VpxDebug.Assert(false);
            return;
         }

         VirtualSerialPortBuilder builder = DeviceBuilder as VirtualSerialPortBuilder;
         switch (builder.BackingOption) {
            case VirtualSerialPortBuilder.BackingOptions.File: {
               AppendCaseOutputFile(builder);
               break;
               }

            case VirtualSerialPortBuilder.BackingOptions.Pipe: {
               AppendCaseNamedPipe(builder);
               break;
               }

            case VirtualSerialPortBuilder.BackingOptions.Port: {
               AppendCasePhysicalPort(builder);
               break;
               }

            // None or an unknown option writes no backing rows, but the advanced options below are
            // still added.
            default: {
               VpxDebug.Assert(false);
               break;
               }
         }

         ///
         /// Advanced Options group
         ///
         AppendAdvancedOptions(builder);
      }
      #endregion

      private void AppendCasePhysicalPort(VirtualSerialPortBuilder builder) {
         SummaryWriter.AddLocalizedItem2("HWz.SerialPort.SummaryPortType", "HWz.SerialPort.SummaryPortTypePhysical");
         object comboItem = builder.PhysicalPorts.SelectedItem;
         // With no selected physical port, a localized placeholder is shown so the row still
         // appears instead of ToString failing on null.
         if (null == comboItem) {
            comboItem = VpxClient.Common.Localization.Resource.GetString("Common.Rules.NullParen");
         }
         SummaryWriter.AddLocalizedItem("HWz.SerialPort.SummaryPhysicalPort", comboItem.ToString());
      }
      private void AppendCaseOutputFile(VirtualSerialPortBuilder builder) {
         SummaryWriter.AddLocalizedItem2("HWz.SerialPort.SummaryPortType", "HWz.SerialPort.SummaryPortTypeOutputFile");
         SummaryWriter.AddLocalizedItem("HWz.SerialPort.SummaryOutputFile", builder.OutputFile);
      }
      private void AppendCaseNamedPipe(VirtualSerialPortBuilder builder) {
         SummaryWriter.AddLocalizedItem2("HWz.SerialPort.SummaryPortType", "HWz.SerialPort.SummaryPortTypeNamedPipe");
         SummaryWriter.AddLocalizedItem("HWz.SerialPort.SummaryNamedPipe", builder.PipeName);

         // Near end and far end each get the same null fallback, so a pipe summary always has
         // three pipe rows.
         object comboItem = builder.PipeNearEnds.SelectedItem;
         if (null == comboItem) {
            comboItem = VpxClient.Common.Localization.Resource.GetString("Common.Rules.NullParen");
         }
         SummaryWriter.AddLocalizedItem("HWz.SerialPort.SummaryPipeNearEnd", comboItem.ToString());

         comboItem = builder.PipeFarEnds.SelectedItem;
         if (null == comboItem) {
            comboItem = VpxClient.Common.Localization.Resource.GetString("Common.Rules.NullParen");
         }
         SummaryWriter.AddLocalizedItem("HWz.SerialPort.SummaryPipeFarEnd", comboItem.ToString());
      }
      /// <summary>
      /// The connectable rows are written first, then the yield-CPU row, so they always appear in
      /// that order.
      /// </summary>
      private void AppendAdvancedOptions(VirtualSerialPortBuilder builder) {
         /// 
         /// Connectable
         /// 
         this.AppendConnectableSummary();

         /// 
         /// Yield CPU on poll
         /// 
         if (builder.YieldCpuOnPoll) {
            // Both branches use the same label key and differ only in the value key.
            SummaryWriter.AddLocalizedItem2("HWz.SerialPort.SummaryYieldCpuOnPoll", "HWz.SerialPort.SummaryYeldCpuYes");
         } else {
            SummaryWriter.AddLocalizedItem2("HWz.SerialPort.SummaryYieldCpuOnPoll", "HWz.SerialPort.SummaryYieldCpuNo");
         }
      }
   } // SerialPortSummaryBuilder
}
