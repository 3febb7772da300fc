/*
 * Keeps named chart settings for each managed object in one XML file per server host. The
 * constructor loads that file, or creates one with an empty ChartSettings root, and every later
 * call works on the in-memory XmlDocument; the methods that change it save the whole document
 * back. Under the root, Object elements carry name and default attributes and hold Setting
 * elements. A Setting's children are, by position, MetricGroup, TimeRange and ChartType, then
 * optional Counters and Instances. GetSettingsFromXml reads by those positions, so
 * SaveSettingsToXml must keep writing that order. Exceptions are traced and turned into null,
 * false or no change.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections;

namespace VpxClient.Performance
{
   /// <summary>
   /// Carries one saved chart setting between the file and its callers. TimeMeasure and TimeUnit
   /// are filled only for a "Custom..." range of type "Last", and TimeStart and TimeEnd only for
   /// type "From"; otherwise they stay null.
   /// </summary>
   public class ChartSettings
   {
      string mMetricGroup, mTimeRange, mChartType, mManagedObj, mSettingName;
      string mCustomTimeType, mTimeMeasure, mTimeUnit, mTimeStart, mTimeEnd;
      /// <summary>
      /// Lists of strings; null when the Setting has no Counters or Instances element.
      /// </summary>
      ArrayList mCounters, mInstances;

      public string MetricGroup
      {
         get { return mMetricGroup; }
         set { mMetricGroup = value; }
      }
      public string TimeRange
      {
         get { return mTimeRange; }
         set { mTimeRange = value; }
      }
      public string ChartType
      {
         get { return mChartType; }
         set { mChartType = value; }
      }
      public string ManagedObject
      {
         get { return mManagedObj; }
         set { mManagedObj = value; }
      }
      /// <summary>
      /// Written as the Setting's name attribute by SaveSettingsToXml and used there to find the
      /// Setting to overwrite; GetSettingsFromXml does not fill it.
      /// </summary>
      public string SettingName
      {
         get { return mSettingName; }
         set { mSettingName = value; }
      }
      public string CustomTimeType
      {
         get { return mCustomTimeType; }
         set { mCustomTimeType = value; }
      }
      public string TimeMeasure
      {
         get { return mTimeMeasure; }
         set { mTimeMeasure = value; }
      }
      public string TimeUnit
      {
         get { return mTimeUnit; }
         set { mTimeUnit = value; }
      }
      public string TimeStart
      {
         get { return mTimeStart; }
         set { mTimeStart = value; }
      }
      public string TimeEnd
      {
         get { return mTimeEnd; }
         set { mTimeEnd = value; }
      }
      public ArrayList Counters
      {
         get { return mCounters; }
         set { mCounters = value; }
      }
      public ArrayList Instances
      {
         get { return mInstances; }
         set { mInstances = value; }
      }
   }
   public class SettingsFile
   {
      string mFileName;
      XmlDocument mXmlDoc;
      /// <summary>
      /// Used only by CreateSettingsFile.
      /// </summary>
      XmlTextWriter mXmlWriter;
      public SettingsFile()
      {
         // The host name becomes part of the file name, so each server has its own file.
         string serverName = VpxClient.Common.Globals.TheApp.Host;
         // One file per server. Host "hostA" gives "<AppData>\EvteTo\hostA-charts.xml".
         string userFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "EvteTo");
         string fileName = Path.Combine(userFolder, serverName + "-charts.xml");
         mFileName = fileName;
         mXmlDoc = new XmlDocument();
         // With no resolver, Load does not fetch external references named in the file.
         mXmlDoc.XmlResolver = null;
         // Nothing here catches errors, so a malformed existing file makes Load throw out of the
         // constructor.
         if (File.Exists(mFileName))
         {
            mXmlDoc.Load(mFileName);
         }
         else
         {  if (!Directory.Exists(userFolder))
            {  Directory.CreateDirectory(userFolder);
            }
            // Creates the folder first, because the writer cannot create a file in a folder that
            // does not exist.
            CreateSettingsFile();
         }
      }
         /// <summary>
         /// Writes a declaration and an open ChartSettings element. Close ends the open element,
         /// giving an empty root. Reloading makes mXmlDoc.DocumentElement that root, which every
         /// other method reads.
         /// </summary>
         private void CreateSettingsFile()
         {
            mXmlWriter = new XmlTextWriter(mFileName, System.Text.Encoding.UTF8);
            mXmlWriter.Formatting = Formatting.Indented;
            mXmlWriter.WriteProcessingInstruction("xml", "version='1.0' encoding='UTF-8'");
            mXmlWriter.WriteStartElement("ChartSettings");
            mXmlWriter.Close();
            mXmlDoc.Load(mFileName);
         }
         /// <summary>
         /// Finds the Object whose name equals objectName and returns a new ChartSettings from its
         /// Setting named settingName. A null settingName means the Object's default attribute.
         /// Returns null when nothing matches or when reading fails.
         /// </summary>
         public ChartSettings GetSettingsFromXml(string objectName, string settingName)
         {
            ChartSettings cs;
            XmlElement eRoot;
            ArrayList counterList = new ArrayList();
            ArrayList instanceList = new ArrayList();
            bool haveCounters = false;
            // Index of the Instances child: 4 when Counters is at index 3, otherwise 3.
            int nField = 0;

            eRoot = mXmlDoc.DocumentElement;
            try
            {
               if (eRoot.HasChildNodes)
               {
                  // The foreach casts every child to XmlElement, so a non-element child such as an
                  // XML comment throws here; the catch then returns null.
                  foreach (XmlElement eType in eRoot.ChildNodes)
                  {
                     if (eType.GetAttribute("name") == objectName)
                     {
                        cs = new ChartSettings();
                        //  default setting if none specified
                        if (settingName == null)
                        {
                           settingName = eType.GetAttribute("default");
                        }
                        //  find chosen setting element
                        foreach (XmlElement eSetting in eType.ChildNodes)
                        {
                           if (eSetting.GetAttribute("name") == settingName)
                           {
                              // Children are read by position, and the first three names are not
                              // checked: 0 is MetricGroup, 1 is TimeRange and 2 is ChartType. A
                              // missing child throws, and the catch returns null.
                              cs.MetricGroup = eSetting.ChildNodes.Item(0).InnerText;
                              XmlElement eTimeRange = eSetting.ChildNodes[1] as XmlElement;
                              cs.TimeRange = eTimeRange.GetAttribute("name");
                              // This literal must match the one SaveSettingsToXml tests. A
                              // CustomTimeType value other than "Last" or "From" leaves all four
                              // time fields null.
                              if (cs.TimeRange == "Custom...")
                              {
                                 XmlElement eCTimeType = eTimeRange.ChildNodes[0] as XmlElement;
                                 cs.CustomTimeType = eCTimeType.GetAttribute("name");
                                 if (cs.CustomTimeType == "Last")
                                 {
                                    cs.TimeMeasure = eCTimeType.ChildNodes[0].InnerText;
                                    cs.TimeUnit = eCTimeType.ChildNodes[1].InnerText;
                                 }
                                 else if (cs.CustomTimeType == "From")
                                 {
                                    cs.TimeStart = eCTimeType.ChildNodes[0].InnerText;
                                    cs.TimeEnd = eCTimeType.ChildNodes[1].InnerText;
                                 }
                              }
                              cs.ChartType = eSetting.ChildNodes.Item(2).InnerText;
                              // Item returns null past the end, so a Setting with only three
                              // children skips Counters. The name check tells Counters apart from
                              // Instances at this index.
                              if (eSetting.ChildNodes.Item(3) != null && eSetting.ChildNodes.Item(3).Name == "Counters")
                              {
                                 XmlNode cTypeNode = eSetting.ChildNodes.Item(3);
                                 foreach (XmlElement cNode in cTypeNode.ChildNodes)
                                 {
                                    counterList.Add(cNode.InnerText);
                                 }
                                 cs.Counters = counterList;
                                 haveCounters = true;
                              }
                              else
                                 cs.Counters = null;
                              // Example: children MetricGroup, TimeRange, ChartType, Instances.
                              // haveCounters is false, so nField is 3 and Instances is found at
                              // index 3.
                              if (haveCounters)
                                 nField = 4;
                              else
                                 nField = 3;
                              if (eSetting.ChildNodes.Item(nField) != null && eSetting.ChildNodes.Item(nField).Name == "Instances")
                              {
                                 XmlNode iTypeNode = eSetting.ChildNodes.Item(nField);
                                 foreach (XmlElement iNode in iTypeNode.ChildNodes)
                                 {
                                    instanceList.Add(iNode.InnerText);
                                 }
                                 cs.Instances = instanceList;
                              }
                              else
                                 cs.Instances = null;
                              // The object name comes from the argument; it is not stored inside
                              // the Setting.
                              cs.ManagedObject = objectName;
                              return cs;
                           }
                        }
                     }
                  }
               }
               // Reached when no Object has that name, or when a matching Object has no Setting
               // with the chosen name.
               return null;
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
               return null;
            }
         }
         /// <summary>
         /// Returns the name attribute of each Setting under the first Object named objectName, in
         /// document order. The result is null when there is no such Object and an empty list when
         /// the Object has no Settings.
         /// </summary>
         public ArrayList GetSavedSettingNames(string objectName)
         {
            XmlElement eRoot;
            ArrayList sList = new ArrayList();

            eRoot = mXmlDoc.DocumentElement;
            try
            {
               foreach(XmlElement eType in eRoot.ChildNodes)
                  if (eType.GetAttribute("name") == objectName)
                  {
                     foreach(XmlElement eSetting in eType.ChildNodes)
                     {
                        string settingName = eSetting.GetAttribute("name");
                        sList.Add(settingName);
                     }
                     return (sList);
                  }
               return (null);
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
               return null;
            }
         }

         /// <summary>
         /// Only the first Object with that name is checked; if none exists the answer is false.
         /// </summary>
         public bool IsDefaultSetting(string objectName, string settingName)
         {
            XmlElement eRoot;

            eRoot = mXmlDoc.DocumentElement;
            try
            {
               foreach(XmlElement eType in eRoot.ChildNodes)
                  if (eType.GetAttribute("name") == objectName)
                  {
                     if (eType.GetAttribute("default") == settingName)
                        return true;
                     else
                        return false;
                  }
               return (false);
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
               return false;
            }
         }

         /// <summary>
         /// Checks the Settings of every Object with that name. String == is an ordinal,
         /// case-sensitive match, so "CPU" and "cpu" count as different settings.
         /// </summary>
         public bool IsDuplicateSetting(string objectName, string settingName)
         {
            XmlElement eRoot;
            eRoot = mXmlDoc.DocumentElement;
            try
            {
               foreach(XmlElement eType in eRoot.ChildNodes)
               {
                  if (eType.GetAttribute("name") == objectName)
                  {
                     foreach(XmlElement eSetting in eType.ChildNodes)
                     {
                        if (eSetting.GetAttribute("name") == settingName)
                           return true;
                     }
                  }
               }
               return false;
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
               return false;
            }
         }

         /// <summary>
         /// With overwrite, each Setting named cs.SettingName under a matching Object is rebuilt
         /// and replaced in place. Without it, a new Setting is added to the first matching Object,
         /// or to a new Object when none exists. Both branches build the same child order that
         /// GetSettingsFromXml reads.
         /// </summary>
         public void SaveSettingsToXml(string managedObjName, ChartSettings cs, bool overwrite)
         {
            XmlElement eRoot;
            // Counts the children visited so far, so ReplaceChild targets the element just
            // examined.
            int pos = 0;
            eRoot = mXmlDoc.DocumentElement;
            try
            {
               // If no Setting with that name exists, nothing is added, and the document is still
               // saved unchanged.
               if (overwrite)
               {
                  foreach(XmlElement eType in eRoot.ChildNodes)
                  {
                     if (eType.GetAttribute("name") == managedObjName)
                     {
                        foreach(XmlElement eSetting in eType.ChildNodes)
                        {
                           if (eSetting.GetAttribute("name") == cs.SettingName)
                           {
                              XmlElement eNewSetting = mXmlDoc.CreateElement("Setting");
                              eNewSetting.SetAttribute("name", cs.SettingName);
                              XmlElement eMetGroup = mXmlDoc.CreateElement("MetricGroup");
                              eMetGroup.InnerText = cs.MetricGroup;
                              eNewSetting.AppendChild(eMetGroup);
                              XmlElement eTimeRange = mXmlDoc.CreateElement("TimeRange");
                              eTimeRange.SetAttribute("name", cs.TimeRange);
                              if (cs.TimeRange == "Custom...")
                              {
                                 XmlElement eCTimeType = mXmlDoc.CreateElement("CustomTimeType");
                                 eCTimeType.SetAttribute("name", cs.CustomTimeType);
                                 if (cs.CustomTimeType == "Last")
                                 {
                                    XmlElement eMeasure = mXmlDoc.CreateElement("Measure");
                                    eMeasure.InnerText = cs.TimeMeasure;
                                    eCTimeType.AppendChild(eMeasure);
                                    XmlElement eUnit = mXmlDoc.CreateElement("Unit");
                                    eUnit.InnerText = cs.TimeUnit;
                                    eCTimeType.AppendChild(eUnit);
                                 }
                                 else if (cs.CustomTimeType == "From")
                                 {
                                    XmlElement eStart = mXmlDoc.CreateElement("Start");
                                    eStart.InnerText = cs.TimeStart;
                                    eCTimeType.AppendChild(eStart);
                                    XmlElement eEnd = mXmlDoc.CreateElement("End");
                                    eEnd.InnerText = cs.TimeEnd;
                                    eCTimeType.AppendChild(eEnd);
                                 }
                                 eTimeRange.AppendChild(eCTimeType);
                              }
                              eNewSetting.AppendChild(eTimeRange);
                              XmlElement eChart = mXmlDoc.CreateElement("ChartType");
                              eChart.InnerText = cs.ChartType;
                              eNewSetting.AppendChild(eChart);
                              // A null list writes no element, so GetSettingsFromXml returns null
                              // for it. An empty list writes an empty element, so it reads back as
                              // an empty list.
                              if (cs.Counters != null)
                              {
                                 XmlElement eCounters = mXmlDoc.CreateElement("Counters");
                                 foreach(string c in cs.Counters)
                                 {
                                    XmlElement eCounter = mXmlDoc.CreateElement("key");
                                    eCounter.InnerText = c;
                                    eCounters.AppendChild(eCounter);
                                 }
                                 eNewSetting.AppendChild(eCounters);
                              }
                              if (cs.Instances != null)
                              {
                                 XmlElement eInstances = mXmlDoc.CreateElement("Instances");
                                 foreach (string i in cs.Instances)
                                 {
                                    XmlElement eInstance = mXmlDoc.CreateElement("obj");
                                    eInstance.InnerText = i;
                                    eInstances.AppendChild(eInstance);
                                 }
                                 eNewSetting.AppendChild(eInstances);
                              }
                              // Replacing at the same index keeps the Setting's place among its
                              // siblings, so the order GetSavedSettingNames reports stays the
                              // same.
                              eType.ReplaceChild(eNewSetting, eType.ChildNodes[pos]);
                           }
                           pos++;
                        }
                     }
                  }
               }
               else
               {
                  // Nothing checks here for an existing Setting with the same name. If one exists,
                  // the new one is added after it, and GetSettingsFromXml keeps returning the
                  // earlier one.
                  XmlElement eNewSetting = mXmlDoc.CreateElement("Setting");
                  eNewSetting.SetAttribute("name", cs.SettingName);
                  XmlElement eMetGroup = mXmlDoc.CreateElement("MetricGroup");
                  eMetGroup.InnerText = cs.MetricGroup;
                  eNewSetting.AppendChild(eMetGroup);
                  XmlElement eTimeRange = mXmlDoc.CreateElement("TimeRange");
                  eTimeRange.SetAttribute("name", cs.TimeRange);
                  if (cs.TimeRange == "Custom...")
                  {
                     XmlElement eCTimeType = mXmlDoc.CreateElement("CustomTimeType");
                     eCTimeType.SetAttribute("name", cs.CustomTimeType);
                     if (cs.CustomTimeType == "Last")
                     {
                        XmlElement eMeasure = mXmlDoc.CreateElement("Measure");
                        eMeasure.InnerText = cs.TimeMeasure;
                        eCTimeType.AppendChild(eMeasure);
                        XmlElement eUnit = mXmlDoc.CreateElement("Unit");
                        eUnit.InnerText = cs.TimeUnit;
                        eCTimeType.AppendChild(eUnit);
                     }
                     else if (cs.CustomTimeType == "From")
                     {
                        XmlElement eStart = mXmlDoc.CreateElement("Start");
                        eStart.InnerText = cs.TimeStart;
                        eCTimeType.AppendChild(eStart);
                        XmlElement eEnd = mXmlDoc.CreateElement("End");
                        eEnd.InnerText = cs.TimeEnd;
                        eCTimeType.AppendChild(eEnd);
                     }
                     eTimeRange.AppendChild(eCTimeType);
                  }
                  eNewSetting.AppendChild(eTimeRange);
                  XmlElement eChart = mXmlDoc.CreateElement("ChartType");
                  eChart.InnerText = cs.ChartType;
                  eNewSetting.AppendChild(eChart);
                  if (cs.Counters != null)
                  {
                     XmlElement eCounters = mXmlDoc.CreateElement("Counters");
                     foreach(string c in cs.Counters)
                     {
                        XmlElement eCounter = mXmlDoc.CreateElement("key");
                        eCounter.InnerText = c;
                        eCounters.AppendChild(eCounter);
                     }
                     eNewSetting.AppendChild(eCounters);
                  }
                  if (cs.Instances != null)
                  {
                     XmlElement eInstances = mXmlDoc.CreateElement("Instances");
                     foreach (string i in cs.Instances)
                     {
                        XmlElement eInstance = mXmlDoc.CreateElement("obj");
                        eInstance.InnerText = i;
                        eInstances.AppendChild(eInstance);
                     }
                     eNewSetting.AppendChild(eInstances);
                  }
                  // Only the first Object with that name receives the Setting; the document is
                  // saved and the method returns early.
                  foreach(XmlElement eType in eRoot.ChildNodes)
                  {
                     if (eType.GetAttribute("name") == managedObjName)
                     {
                        eType.AppendChild(eNewSetting);
                        mXmlDoc.Save(mFileName);
                        return;
                     }
                  }
                  // A new Object gets an empty default attribute; SetDefaultSetting is the method
                  // in this class that changes it.
                  XmlElement eNewType = mXmlDoc.CreateElement("Object");
                  eNewType.SetAttribute("name", managedObjName);
                  eNewType.SetAttribute("default", "");
                  eNewType.AppendChild(eNewSetting);
                  eRoot.AppendChild(eNewType);
               }
               mXmlDoc.Save(mFileName);
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
            }
         }

         /// <summary>
         /// Removes each Setting whose name appears in deleteList from every Object named
         /// managedObjName. Matches are gathered in rList first and removed afterwards, so the
         /// child list is not changed while it is being enumerated.
         /// </summary>
         public void DeleteSettingsFromXml(string managedObjName, ArrayList deleteList)
         {
            XmlElement eRoot;
            eRoot = mXmlDoc.DocumentElement;
            ArrayList rList = new ArrayList();
            try
            {
               foreach(XmlElement eType in eRoot.ChildNodes)
               {
                  if (eType.GetAttribute("name") == managedObjName)
                  {
                     foreach(XmlElement eSetting in eType.ChildNodes)
                     {
                        foreach(string del in deleteList)
                        {
                           if (eSetting.GetAttribute("name") == del)
                              rList.Add(eSetting);
                        }
                     }
                     foreach(XmlElement remove in rList)
                     {
                        XmlNode rNode = remove;
                        eType.RemoveChild(rNode);
                     }
                  }
               }
               // Saved even when nothing matched.
               mXmlDoc.Save(mFileName);
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
            }
         }

         /// <summary>
         /// Sets the default on every Object with that name. It does not check that a Setting with
         /// settingName exists; if no Object matches, the document is saved unchanged.
         /// </summary>
         public void SetDefaultSetting(string managedObjName, string settingName)
         {
            XmlElement eRoot;
            eRoot = mXmlDoc.DocumentElement;
            try
            {
               foreach(XmlElement eType in eRoot.ChildNodes)
               {
                  if (eType.GetAttribute("name") == managedObjName)
                  {
                     eType.SetAttribute("default", settingName);
                  }
               }
               mXmlDoc.Save(mFileName);
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
            }
         }
      }
}
