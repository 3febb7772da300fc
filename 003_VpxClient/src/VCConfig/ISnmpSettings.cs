/*
 * SNMP receivers are addressed by index, and each index yields its own switch, URL, port and
 * community.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface ISnmpSettings {
      IBoolean EnableReceiver(int index);
      ITextField SnmpReceiverUrl(int index);
      INumericalField SnmpReceiverPort(int index);
      ITextField SnmpCommunity(int index);
   }
}
