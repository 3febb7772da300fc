/*
 * Keeps local lookup tables of server-provided descriptions for tasks, events, event categories
 * and privileges, and answers label, summary and category queries from them. Initialize stores the
 * service and registers one property-collector filter covering the description property of the
 * task, event and authorization managers. OnUpdates then routes each changed value, by its
 * property path, to the matching PopulateDictionary overload. Each overload clears and refills its
 * table while holding a lock on that table, and the getters take the same lock, so a reader sees
 * either the old or the new contents, never a half-built table. Until the first update arrives,
 * all tables are empty, so the getters return their fallback strings or null.
 */
#region Using directives

using System;
using System.Collections.Generic;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using Vmomi;
using Vmomi.Core;

using Vmomi.Event;

using VmomiSupport;

#endregion

namespace VpxClient.Common
{
   public class VimDescriptions
   {
      /// <summary>
      /// Set by Initialize and read by every AddSpecs method through ServiceInstanceContent, so it
      /// must be assigned before the filter is built.
      /// </summary>
      private Service mService;

      public void Initialize(Service service)
      {
         mService = service;
         // Runs after mService is assigned because the spec builders dereference it.
         CreateDescriptionsFilter();
      }

      private void CreateDescriptionsFilter()
      {
         // One filter spec collects three object specs and three property specs, since each
         // AddSpecs method appends one of each.
         PropertyCollector.FilterSpec filterSpec = PropertyCollector.FilterSpec.NewInstance();

         AddSpecsForTaskDescriptions(filterSpec);
         AddSpecsForEventDescriptions(filterSpec);
         AddSpecsForPrivilegeDescriptions(filterSpec);

         // OnUpdates is registered as the callback and receives each later change to the three
         // description properties.
         mService.UpdatesManager.CreateFilter(null, filterSpec, false, OnUpdates);
      }

      /// <summary>
      /// Adds the task manager as a watched object and its description path as a watched property.
      /// </summary>
      private void AddSpecsForTaskDescriptions(PropertyCollector.FilterSpec filterSpec)
      {
         PropertyCollector.ObjectSpec objSpec = PropertyCollector.ObjectSpec.NewInstance();
         objSpec.Obj = mService.ServiceInstanceContent.TaskManager;
         filterSpec.ObjectSet.Append(objSpec);

         PropertyCollector.PropertySpec propSpec
            = PropertyCollectorOps.ToPropertySpec(MetaTypes.Vmomi.TaskManager.PropertyPath.Description);
         filterSpec.PropSet.Append(propSpec);
      }
      private void AddSpecsForEventDescriptions(PropertyCollector.FilterSpec filterSpec)
      {
         PropertyCollector.ObjectSpec objSpec = PropertyCollector.ObjectSpec.NewInstance();
         objSpec.Obj = mService.ServiceInstanceContent.EventManager;
         filterSpec.ObjectSet.Append(objSpec);

         PropertyCollector.PropertySpec propSpec
            = PropertyCollectorOps.ToPropertySpec(MetaTypes.Vmomi.Event.EventManager.PropertyPath.Description);
         filterSpec.PropSet.Append(propSpec);
      }
      private void AddSpecsForPrivilegeDescriptions(PropertyCollector.FilterSpec filterSpec)
      {
         PropertyCollector.ObjectSpec objSpec = PropertyCollector.ObjectSpec.NewInstance();
         objSpec.Obj = mService.ServiceInstanceContent.AuthorizationManager;
         filterSpec.ObjectSet.Append(objSpec);

         PropertyCollector.PropertySpec propSpec
            = PropertyCollectorOps.ToPropertySpec(MetaTypes.Vmomi.AuthorizationManager.PropertyPath.Description);
         filterSpec.PropSet.Append(propSpec);
      }

      /// <summary>
      /// Walks every filter update, object update and change, dispatching on the property path
      /// name; a change matching none of the three paths is ignored. Each cast of chg.Val relies on
      /// the value type belonging to its path.
      /// </summary>
      private void OnUpdates(PropertyCollector.FilterUpdateArray fUpdates)
      {
         foreach (PropertyCollector.FilterUpdate fu in fUpdates)
         {
            foreach (PropertyCollector.ObjectUpdate ou in fu.ObjectSet)
            {
               foreach (PropertyCollector.Change chg in ou.ChangeSet)
               {
                  if (chg.Name == (PropertyPath)MetaTypes.Vmomi.TaskManager.PropertyPath.Description)
                  {
                     TaskDescription taskDescription = (TaskDescription)chg.Val;
                     PopulateDictionary(taskDescription);
                  }
                  else if (chg.Name == (PropertyPath)MetaTypes.Vmomi.Event.EventManager.PropertyPath.Description)
                  {
                     EventDescription eventDescription = (EventDescription)chg.Val;
                     PopulateDictionary(eventDescription);
                  }
                  else if (chg.Name == (PropertyPath)MetaTypes.Vmomi.AuthorizationManager.PropertyPath.Description)
                  {
                     AuthorizationDescription authDescription = (AuthorizationDescription)chg.Val;
                     PopulateDictionary(authDescription);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Replaces the task table with the MethodInfo entries keyed by method key; a null
      /// description or null MethodInfo only logs a warning and leaves the previous table in place.
      /// </summary>
      private void PopulateDictionary(TaskDescription taskDescription)
      {
         if (taskDescription == null)
         {
            Log.Trace("TaskManager.Description is null.", Log.TraceType.Warning);
            return;
         }
         if (taskDescription.MethodInfo == null)
         {
            Log.Trace("TaskManager.Description.MethodInfo is null.", Log.TraceType.Warning);
            return;
         }

         try
         {
            lock (_taskDescriptionDictionary)
            {
               // Clearing first drops methods the server no longer lists; for a duplicate key the
               // last entry wins.
               _taskDescriptionDictionary.Clear();

               foreach (ElementDescription ed in taskDescription.MethodInfo)
               {
                  _taskDescriptionDictionary[ed.Key] = ed;
               }
            }
         }
         catch (Exception e)
         {
            // An exception here is logged and swallowed, so the table may be left only partly
            // filled.
            Log.Trace(e);
         }
      }
      private void PopulateDictionary(EventDescription eventDescription)
      {
         if (eventDescription == null)
         {
            Log.Trace("EventDescription is null.", Log.TraceType.Warning);
            return;
         }
         if (eventDescription.EventInfo == null)
         {
            Log.Trace("EventDescription.EventInfo is null.", Log.TraceType.Warning);
            return;
         }

         try
         {
            lock (_eventDescriptionDictionary)
            {
               _eventDescriptionDictionary.Clear();
               foreach (EventDescription.EventDetail ed in eventDescription.EventInfo)
               {
                  string key = null;
                  // Extended events share one Key type, so their key is the FullFormat text before
                  // the first '|', e.g. "x.y|Some text" gives "x.y", which matches the EventTypeId
                  // used in GetEventDescription.
                  if (ed.Key == typeof(ExtendedEvent) && ed.FullFormat.IndexOf("|") != -1)
                  {
                     key = ed.FullFormat.Substring(0, ed.FullFormat.IndexOf("|"));
                  }
                  else if (ed.Key != null)
                  {
                     // Other events, and extended events whose FullFormat has no '|', are stored
                     // under the type's ToString text, the same text GetEventDescription builds
                     // from an event's runtime type.
                     key = ed.Key.ToString();
                  }

                  // Entries with a null Key yield no key and are skipped.
                  if (key != null)
                  {
                     _eventDescriptionDictionary[key] = ed;
                  }
               }
            }
            // The category table maps each category label to its key and is refilled under its own
            // lock after the event lock is released; if Category is null, the foreach throws and
            // the catch below logs it, with the event table already refreshed.
            lock (_eventCategoryDictionary)
            {
               _eventCategoryDictionary.Clear();
               foreach (ElementDescription ed in eventDescription.Category)
               {
                  _eventCategoryDictionary[ed.Label] = ed.Key;
               }
            }
         }
         catch (Exception e)
         {
            Log.Trace(e);
         }
      }
      /// <summary>
      /// Unlike the other overloads, this checks only the description itself for null, not its
      /// Privilege or PrivilegeGroup collections.
      /// </summary>
      private void PopulateDictionary(AuthorizationDescription authDescription)
      {
         if (authDescription == null)
         {
            Log.Trace("Authorization Description is null.", Log.TraceType.Warning);
            return;
         }

         try
         {
            lock (_privilegeDescriptionDictionary)
            {
               _privilegeDescriptionDictionary.Clear();
               // Privileges and privilege groups share one table, so a group whose key equals a
               // privilege key replaces that privilege entry.
               foreach (ElementDescription ed in authDescription.Privilege)
               {
                  _privilegeDescriptionDictionary[ed.Key] = ed;
               }
               foreach (ElementDescription ed in authDescription.PrivilegeGroup)
               {
                  _privilegeDescriptionDictionary[ed.Key] = ed;
               }
            }
         }
         catch (Exception e)
         {
            Log.Trace(e);
         }
      }

      /// <summary>
      /// Get the MetaData description label given a Vmomi method name.
      /// </summary>
      /// <param name="taskMethodName">task.Info.DescriptionId</param>
      /// <returns> If not found, returns a string w/ the method name.
      /// </returns>
      public string GetTaskMetaDataLabel(string taskMethodName)
      {
            if (taskMethodName != null)
            {
               ElementDescription desc = null;
               lock (_taskDescriptionDictionary)
               {
                  if (_taskDescriptionDictionary.TryGetValue(taskMethodName, out desc))
                  {
                     // A key stored with a null entry falls through to the same "NO LABEL" text as
                     // a missing key.
                     if(desc != null)
                        return desc.Label;
                  }
               }
               return "** NO LABEL FOR: " + taskMethodName.ToString();
            }
            return "** INVALID METHOD NAME";
      }
      /// <summary>
      /// Returns the stored EventDescription.EventDetail
      /// </summary>
      public EventDescription.EventDetail GetEventDescription(Event e)
      {
         // Only an event whose runtime type is exactly ExtendedEvent is looked up by EventTypeId;
         // subclasses and all other events use the type name.
         Type t = e.GetType();
         string key = null;

         if (t == typeof(ExtendedEvent))
         {
            ExtendedEvent ee = (ExtendedEvent)e;
            key = ee.EventTypeId;
         }
         else if (t != null)
         {
            key = t.ToString();
         }

         if (key != null)
         {
            lock (_eventDescriptionDictionary)
            {
               EventDescription.EventDetail desc = null;
               if (_eventDescriptionDictionary.TryGetValue(key, out desc))
               {
                  return desc;
               }
            }
         }
         return null;
      }
      /// <summary>
      /// The argument is looked up as a category label and the stored category key is returned; an
      /// unknown label yields the "NO CATEGORY" text.
      /// </summary>
      public string GetEventCategory(string cat)
      {
         lock (_eventCategoryDictionary)
         {
            string key = String.Empty;
            if (_eventCategoryDictionary.TryGetValue(cat, out key))
            {
               return key;
            }
         }
         return "** NO CATEGORY FOR: " + cat;
      }
      /// <summary>
      /// Get the description label given a privilege name.
      /// </summary>
      /// <param name="privName">privilege name</param>
      /// <returns> If not found, returns a string w/ the privilege name.
      /// </returns>
      public string GetPrivLabel(string privName)
      {
            if (privName != null)
            {
               ElementDescription desc = null;
               lock (_privilegeDescriptionDictionary)
               {
                  if (_privilegeDescriptionDictionary.TryGetValue(privName, out desc))
                  {
                     if(desc != null)
                        return desc.Label;
                  }
               }
               return "** NO LABEL FOR: " + privName;
            }
            return "** INVALID PRIVILEGE NAME";
      }
      /// <summary>
      /// Get the description summary given a privilege name.
      /// </summary>
      /// <param name="privName">privilege name</param>
      /// <returns> If not found, returns a string w/ the privilege name
      /// </returns>
      public string GetPrivSummary(string privName)
      {
            // Reads the same table as GetPrivLabel but returns Summary, with the same fallback
            // rules.
            if (privName != null)
            {
               ElementDescription desc = null;
               lock (_privilegeDescriptionDictionary)
               {
                  if (_privilegeDescriptionDictionary.TryGetValue(privName, out desc))
                  {
                     if(desc != null)
                        return desc.Summary;
                  }
               }
               return "** NO SUMMARY FOR: " + privName;
            }
            return "** INVALID PRIVILEGE NAME";
      }
      /// <summary>
      /// The capacities are only initial sizing hints, since each table grows as needed. Each
      /// dictionary also serves as the lock object guarding it.
      /// </summary>
      private Dictionary<string, ElementDescription> _taskDescriptionDictionary            = new Dictionary<string, ElementDescription>(450);
      private Dictionary<string, EventDescription.EventDetail> _eventDescriptionDictionary = new Dictionary<string, EventDescription.EventDetail>(300);
      private Dictionary<string, string> _eventCategoryDictionary                          = new Dictionary<string, string>(6);
      private Dictionary<string, ElementDescription> _privilegeDescriptionDictionary       = new Dictionary<string, ElementDescription>(200);
   }
}
