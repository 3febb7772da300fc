/*
 * Writes a dictionary of performance groups to one file in the XML spreadsheet format. Generate
 * builds the whole workbook in memory: one worksheet per dictionary entry, named after its key; a
 * header row of "Time" followed by each line's name and unit; then one row per sample time holding
 * each line's value. The options given to the constructor supply the default font and a cap on
 * rows per sheet, and the file is written in a single call once the text is complete.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Security;
using System.Text;
using VpxClientCommon.Util;

namespace VpxClientCommon
{
   /// <summary>
   /// Writes performance groups to a workbook that spreadsheet programs open (the XML spreadsheet
   /// format): one sheet a group, a row a sample time, a column a line. The options give the font
   /// and the number of samples written.
   /// </summary>
   public class ExcelPopulate
   {
      /// <summary>
      /// Target path; File.WriteAllText replaces any file already there.
      /// </summary>
      private string mFileName;
      private ListDictionary mOptions;

      /// <summary>
      /// Only stores its arguments; a null options dictionary fails later, in Generate.
      /// </summary>
      public ExcelPopulate(string fileName, ListDictionary options)
      {
         mFileName = fileName;
         mOptions = options;
      }

      /// <summary>Writes each PerfGroup of the dictionary as a sheet named after its key.</summary>
      public void Generate(IDictionary groups)
      {
         // A FontName that is missing or not a string falls back to Arial.
         string font = mOptions["FontName"] as string ?? "Arial";
         // A missing FontSize becomes "10"; any other value is turned into text with the invariant
         // culture.
         string size = Convert.ToString(mOptions["FontSize"] ?? "10", CultureInfo.InvariantCulture);
         // Without NumSamples the cap is int.MaxValue, so Math.Min below keeps every time; a value
         // Convert.ToInt32 can't read throws here.
         int samples = mOptions["NumSamples"] == null ? int.MaxValue : Convert.ToInt32(mOptions["NumSamples"]);

         StringBuilder xml = new StringBuilder();
         xml.AppendLine("<?xml version=\"1.0\"?>");
         xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
         // Each text put into markup goes through SecurityElement.Escape, so characters such as <,
         // & or quotes in names become entities and can't break the XML.
         xml.AppendFormat(" <Styles><Style ss:ID=\"Default\"><Font ss:FontName=\"{0}\" ss:Size=\"{1}\"/></Style></Styles>\n",
                          SecurityElement.Escape(font), SecurityElement.Escape(size));
         foreach (DictionaryEntry entry in groups)
         {
            // A value that is not a PerfGroup throws InvalidCastException and nothing is written.
            PerfGroup group = (PerfGroup)entry.Value;
            ArrayList lines = group.GetAllLines();
            xml.AppendFormat(" <Worksheet ss:Name=\"{0}\"><Table>\n", SecurityElement.Escape(Convert.ToString(entry.Key)));
            xml.Append("  <Row><Cell><Data ss:Type=\"String\">Time</Data></Cell>");
            foreach (PerfGroup.Line line in lines)
            {
               xml.AppendFormat("<Cell><Data ss:Type=\"String\">{0} ({1})</Data></Cell>",
                                SecurityElement.Escape(line.Name), SecurityElement.Escape(line.UnitLabel));
            }
            xml.AppendLine("</Row>");
            // With 300 times and NumSamples 100 the sheet gets 100 data rows; null Times leaves a
            // sheet with only the header.
            int count = group.Times == null ? 0 : Math.Min(group.Times.Count, samples);
            for (int i = 0; i < count; i++)
            {
               xml.AppendFormat("  <Row><Cell><Data ss:Type=\"String\">{0}</Data></Cell>",
                                group.Times[i].Timestamp.ToLocalTime().ToString("g", CultureInfo.CurrentCulture));
               foreach (PerfGroup.Line line in lines)
               {
                  // A line with no series, or fewer values than times, gets an empty cell, so the
                  // later columns stay under their headers.
                  bool has = line.Series != null && line.Series.Value != null && i < line.Series.Value.Count;
                  // Invariant formatting keeps '.' as the decimal point that the XML needs; a
                  // percent unit is divided by 100, so 45 is written as 0.45.
                  xml.Append(has ? string.Format(CultureInfo.InvariantCulture,
                                   "<Cell><Data ss:Type=\"Number\">{0}</Data></Cell>",
                                   line.Unit == "percent" ? line.Series.Value[i] / 100.0 : line.Series.Value[i])
                                 : "<Cell/>");
               }
               xml.AppendLine("</Row>");
            }
            xml.AppendLine(" </Table></Worksheet>");
         }
         xml.AppendLine("</Workbook>");
         File.WriteAllText(mFileName, xml.ToString(), Encoding.UTF8);
      }
   }
}
