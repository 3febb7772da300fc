using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Xml;

namespace VpxClient.Common.Util
{
   /// <summary>
   /// A report written to a file as rows of cells: cells are added one by one and a row is full
   /// after the number of columns given. Section headers and name/value fields take a row of
   /// their own. Nothing is written until SaveFile.
   /// </summary>
   public abstract class FormatedFile
   {
      #region Cells

      /// <summary>One cell: its content, its width in characters for fixed-width output (0 for
      /// none), and whether it is a header cell.</summary>
      protected class Cell
      {
         public object Content;
         public int Width;
         public bool Header;
         public bool Raw;

         public Cell(object content, int width, bool header, bool raw)
         {
            Content = content;
            Width = width;
            Header = header;
            Raw = raw;
         }

         public string Text
         {
            get { return Content == null ? String.Empty : Content.ToString(); }
         }
      }

      /// <summary>A row of cells; a section row holds one header cell across all columns.</summary>
      protected class Row
      {
         public List<Cell> Cells = new List<Cell>();
         public bool Section;
      }

      #endregion

      private string mFileName;
      private int mColumns;
      private List<Row> mRows = new List<Row>();

      protected FormatedFile(string fileName, int columns)
      {
         mFileName = fileName;
         mColumns = Math.Max(1, columns);
      }

      #region Properties

      public string FileName
      {
         get { return mFileName; }
      }

      public int Columns
      {
         get { return mColumns; }
      }

      protected List<Row> Rows
      {
         get { return mRows; }
      }

      #endregion

      #region Adding

      private void AddCell(Cell cell)
      {
         Row last = mRows.Count == 0 ? null : mRows[mRows.Count - 1];
         if (last == null || last.Section || last.Cells.Count >= mColumns)
         {
            last = new Row();
            mRows.Add(last);
         }
         last.Cells.Add(cell);
      }

      /// <summary>Adds a cell with the text.</summary>
      public void Add(string text)
      {
         AddCell(new Cell(text, 0, false, false));
      }

      /// <summary>Adds a cell with the text, padded to the width in fixed-width output.</summary>
      public void Add(string text, int width)
      {
         AddCell(new Cell(text, width, false, false));
      }

      /// <summary>Adds a cell holding an item the output knows how to show, such as a meter.</summary>
      public void Add(object item)
      {
         AddCell(new Cell(item, 0, false, true));
      }

      /// <summary>Adds a column title cell to the current row.</summary>
      public void AddSequentialHeader(string text)
      {
         AddCell(new Cell(text, 0, true, false));
      }

      /// <summary>Starts a section: a row of its own with the title.</summary>
      public void AddHeader(string text)
      {
         Row row = new Row();
         row.Section = true;
         row.Cells.Add(new Cell(text, 0, true, false));
         mRows.Add(row);
      }

      /// <summary>Adds a row with a name and its value; the value may carry markup of the output.</summary>
      public void AddField(string name, string value)
      {
         Row row = new Row();
         row.Cells.Add(new Cell(name, 0, false, false));
         row.Cells.Add(new Cell(value, 0, false, true));
         mRows.Add(row);
      }

      #endregion

      /// <summary>Writes the rows to the file, replacing what it held.</summary>
      public void SaveFile()
      {
         using (StreamWriter writer = new StreamWriter(mFileName, false, Encoding.UTF8))
         {
            Write(writer);
         }
      }

      protected abstract void Write(TextWriter writer);
   }

   /// <summary>Plain text: cells padded to their width, one row a line.</summary>
   public class TextFile : FormatedFile
   {
      public TextFile(string fileName, int columns) : base(fileName, columns)
      {
      }

      protected override void Write(TextWriter writer)
      {
         foreach (Row row in Rows)
         {
            StringBuilder line = new StringBuilder();
            foreach (Cell cell in row.Cells)
            {
               string text = cell.Text;
               line.Append(cell.Width > 0 ? text.PadRight(cell.Width) : text);
               line.Append(' ');
            }
            writer.WriteLine(line.ToString().TrimEnd());
         }
      }
   }

   /// <summary>Comma-separated values: every cell quoted, quotes doubled.</summary>
   public class CsvFile : FormatedFile
   {
      public CsvFile(string fileName, int columns) : base(fileName, columns)
      {
      }

      protected override void Write(TextWriter writer)
      {
         foreach (Row row in Rows)
         {
            List<string> cells = new List<string>();
            foreach (Cell cell in row.Cells)
            {
               cells.Add("\"" + cell.Text.Trim().Replace("\"", "\"\"") + "\"");
            }
            writer.WriteLine(String.Join(",", cells.ToArray()));
         }
      }
   }

   /// <summary>
   /// A style rule of the HTML output: the class name and its background, colour, font size,
   /// font variant, font family and alignment.
   /// </summary>
   public class CSS
   {
      private string mName;
      private string mBackground;
      private string mColor;
      private string mFontSize;
      private string mFontVariant;
      private string mFontFamily;
      private string mTextAlign;

      public CSS(string name, string background, string color, string fontSize, string fontVariant,
                 string fontFamily, string textAlign)
      {
         mName = name;
         mBackground = background;
         mColor = color;
         mFontSize = fontSize;
         mFontVariant = fontVariant;
         mFontFamily = fontFamily;
         mTextAlign = textAlign;
      }

      public string Name
      {
         get { return mName; }
      }

      public override string ToString()
      {
         return String.Format(
            ".{0} {{ background-color: {1}; color: {2}; font-size: {3}; font-variant: {4}; font-family: {5}; text-align: {6} }}",
            mName, mBackground, mColor, mFontSize, mFontVariant, mFontFamily, mTextAlign);
      }
   }

   /// <summary>An HTML page with the rows in a table, under an optional banner.</summary>
   public class HtmlFile : FormatedFile
   {
      #region Items

      /// <summary>A title line above the table: its text, colour, font size and alignment.</summary>
      public class HtmlBanner
      {
         public string Text;
         public string Color;
         public string Size;
         public string Align;

         public HtmlBanner(string text, string color, string size, string align)
         {
            Text = text;
            Color = color;
            Size = size;
            Align = align;
         }

         public override string ToString()
         {
            return String.Format("<p align=\"{0}\"><font color=\"{1}\" size=\"{2}\"><b>{3}</b></font></p>",
                                 Align, Color, Size, WebUtility.HtmlEncode(Text ?? String.Empty));
         }
      }

      /// <summary>A bar as wide as the percentage it shows, such as "46%".</summary>
      public class HtmlMeter
      {
         public string Percent;

         public HtmlMeter(string percent)
         {
            Percent = percent;
         }

         public override string ToString()
         {
            return String.Format(
               "<table width=\"100%\" cellspacing=\"0\" cellpadding=\"0\"><tr><td style=\"background-color: #39516B\" width=\"{0}\">&nbsp;</td><td>&nbsp;{0}</td></tr></table>",
               Percent);
         }
      }

      #endregion

      private bool mBordered;
      private HtmlBanner mBanner;
      private CSS mHeaderStyle = new CSS("headerCell", "#39516B", "white", "x-small", "normal", "arial", "left");

      public HtmlFile(string fileName, int columns, bool bordered, HtmlBanner banner) : base(fileName, columns)
      {
         mBordered = bordered;
         mBanner = banner;
      }

      /// <summary>The style of header and section cells.</summary>
      public void SetHeaderStyle(CSS style)
      {
         mHeaderStyle = style;
      }

      protected virtual void WriteHead(TextWriter writer)
      {
         writer.WriteLine("<html>");
         writer.WriteLine("<head>");
         writer.WriteLine("<meta http-equiv=\"Content-Type\" content=\"text/html; charset=utf-8\">");
         writer.WriteLine("<style type=\"text/css\">");
         writer.WriteLine(mHeaderStyle.ToString());
         writer.WriteLine("td { font-family: arial; font-size: x-small }");
         writer.WriteLine("</style>");
         writer.WriteLine("</head>");
      }

      private static string CellText(Cell cell)
      {
         return cell.Raw ? cell.Text : WebUtility.HtmlEncode(cell.Text);
      }

      protected override void Write(TextWriter writer)
      {
         WriteHead(writer);
         writer.WriteLine("<body>");
         if (mBanner != null)
         {
            writer.WriteLine(mBanner.ToString());
         }
         writer.WriteLine(String.Format("<table border=\"{0}\" cellspacing=\"0\" cellpadding=\"2\" width=\"100%\">",
                                        mBordered ? 1 : 0));
         foreach (Row row in Rows)
         {
            writer.Write("<tr>");
            foreach (Cell cell in row.Cells)
            {
               if (row.Section)
               {
                  writer.Write(String.Format("<td class=\"{0}\" colspan=\"{1}\">{2}</td>",
                                             mHeaderStyle.Name, Columns, CellText(cell)));
               }
               else if (cell.Header)
               {
                  writer.Write(String.Format("<th class=\"{0}\">{1}</th>", mHeaderStyle.Name, CellText(cell)));
               }
               else
               {
                  writer.Write(String.Format("<td valign=\"top\">{0}</td>", CellText(cell)));
               }
            }
            writer.WriteLine("</tr>");
         }
         writer.WriteLine("</table>");
         writer.WriteLine("</body>");
         writer.WriteLine("</html>");
      }
   }

   /// <summary>
   /// A spreadsheet: spreadsheet programs open an HTML table saved with the spreadsheet extension,
   /// each cell in a cell of the sheet.
   /// </summary>
   public class ExcelFile : HtmlFile
   {
      public ExcelFile(string fileName, int columns, bool bordered) : this(fileName, columns, bordered, null)
      {
      }

      public ExcelFile(string fileName, int columns, bool bordered, HtmlBanner banner)
         : base(fileName, columns, bordered, banner)
      {
      }
   }

   /// <summary>
   /// XML: a root element (rootName, with the from and to values as attributes when given) and
   /// one element (tagName) per row after the first; the first row's cells name the child
   /// elements.
   /// </summary>
   public class XmlFile : FormatedFile
   {
      private ListDictionary mSettings;

      public XmlFile(string fileName, int columns, ListDictionary settings) : base(fileName, columns)
      {
         mSettings = settings ?? new ListDictionary();
      }

      private string Setting(string key, string fallback)
      {
         object value = mSettings[key];
         return value == null ? fallback : value.ToString();
      }

      private static string ElementName(string title, int index)
      {
         StringBuilder name = new StringBuilder();
         foreach (char c in title ?? String.Empty)
         {
            if (Char.IsLetterOrDigit(c) || c == '_' || c == '-')
            {
               name.Append(c);
            }
         }
         if (name.Length == 0 || !Char.IsLetter(name[0]))
         {
            name.Insert(0, "column" + index);
         }
         return name.ToString();
      }

      protected override void Write(TextWriter writer)
      {
         XmlWriterSettings settings = new XmlWriterSettings();
         settings.Indent = true;
         using (XmlWriter xml = XmlWriter.Create(writer, settings))
         {
            xml.WriteStartElement(Setting("rootName", "rows"));
            if (mSettings["from"] != null) xml.WriteAttributeString("from", Setting("from", ""));
            if (mSettings["to"] != null) xml.WriteAttributeString("to", Setting("to", ""));
            List<string> names = new List<string>();
            for (int r = 0; r < Rows.Count; r++)
            {
               Row row = Rows[r];
               if (r == 0)
               {
                  for (int i = 0; i < row.Cells.Count; i++) names.Add(ElementName(row.Cells[i].Text, i));
                  continue;
               }
               xml.WriteStartElement(Setting("tagName", "row"));
               for (int i = 0; i < row.Cells.Count; i++)
               {
                  xml.WriteElementString(i < names.Count ? names[i] : "column" + i, row.Cells[i].Text.Trim());
               }
               xml.WriteEndElement();
            }
            xml.WriteEndElement();
         }
      }
   }
}
