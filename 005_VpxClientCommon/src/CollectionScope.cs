namespace VpxClientCommon
{
   /// <summary>
   /// What a list of tasks, events or alarms collects: the items of the selected entity (the
   /// default), the items of the whole inventory, or the alarms that have triggered.
   /// </summary>
   public enum CollectionScope
   {
      /// <summary>The items of the selected entity and what lies below it.</summary>
      Entity = 0,
      /// <summary>The items of the whole inventory.</summary>
      GLOBAL,
      /// <summary>The alarms that have triggered.</summary>
      TriggeredAlarms,
   }
}
