// Stand-in for a web browser's engine (System.Windows.Forms.WebBrowser has none under Mono here):
// shows a local page's heading, text and links, and hands a followed link on as the browser would.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace PlainBrowser
{
   /// <summary>
   /// Shows a page plainly: its heading (h1, else title), its paragraphs and its links, one a line.
   /// A followed link raises Navigating with the link's address and target, as the browser does; a
   /// "javascript:window.external.Name()" link calls Name on ObjectForScripting. InvokeScript knows
   /// the pages' one function, setDisabledMethods: the links whose id it names are disabled.
   /// </summary>
   public class PlainPageView : FlowLayoutPanel
   {
      private static readonly Regex sParts = new Regex(
         @"<(h1|p)\b[^>]*>(.*?)</\1>|<a\s([^>]*)>(.*?)</a>",
         RegexOptions.Singleline | RegexOptions.IgnoreCase);
      private static readonly Regex sExternal = new Regex(@"^javascript:window\.external\.(\w+)\(\)");

      private readonly Dictionary<string, LinkLabel> mLinksById = new Dictionary<string, LinkLabel>();
      private Uri mUrl;

      public PlainPageView()
      {
         FlowDirection = FlowDirection.TopDown;
         WrapContents = false;
         AutoScroll = true;
         BackColor = Color.White;
         Padding = new Padding(12);
      }

      public event WebBrowserNavigatingEventHandler Navigating;

      public event WebBrowserDocumentCompletedEventHandler DocumentCompleted;

      /// <summary>The object a page's window.external calls go to.</summary>
      public object ObjectForScripting { get; set; }

      /// <summary>The page shown.</summary>
      public Uri Url
      {
         get { return mUrl; }
      }

      /// <summary>Goes to url, unless a Navigating handler cancels; a local page is shown.</summary>
      public void Navigate(Uri url)
      {
         Navigate(url, string.Empty);
      }

      private void Navigate(Uri url, string target)
      {
         WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(url, target);
         if (Navigating != null)
         {
            Navigating(this, e);
         }
         if (e.Cancel || !url.IsFile)
         {
            return;
         }
         mUrl = url;
         Show(File.Exists(url.LocalPath) ? File.ReadAllText(url.LocalPath) : "<h1>" + Path.GetFileName(url.LocalPath) + "</h1><p>The page is not found.</p>");
         if (DocumentCompleted != null)
         {
            DocumentCompleted(this, new WebBrowserDocumentCompletedEventArgs(url));
         }
      }

      /// <summary>Calls a function of the page: setDisabledMethods("id,id,...").</summary>
      public object InvokeScript(string name, object[] args)
      {
         if (name == "setDisabledMethods")
         {
            List<string> ids = new List<string>(((string)args[0]).Split(','));
            foreach (KeyValuePair<string, LinkLabel> link in mLinksById)
            {
               link.Value.Enabled = !ids.Contains(link.Key);
            }
         }
         return null;
      }

      private void Show(string html)
      {
         SuspendLayout();
         Controls.Clear();
         mLinksById.Clear();
         Match title = Regex.Match(html, @"<title>(.*?)</title>", RegexOptions.Singleline | RegexOptions.IgnoreCase);
         bool heading = false;
         foreach (Match part in sParts.Matches(html))
         {
            if (part.Groups[1].Success)
            {
               bool h1 = part.Groups[1].Value.ToLowerInvariant() == "h1";
               heading |= h1;
               AddText(part.Groups[2].Value, h1);
            }
            else
            {
               AddLink(part.Groups[3].Value, PlainText(part.Groups[4].Value));
            }
         }
         if (!heading && title.Success)
         {
            AddText(title.Groups[1].Value, true);
            Controls.SetChildIndex(Controls[Controls.Count - 1], 0);
         }
         ResumeLayout(true);
      }

      private void AddText(string html, bool heading)
      {
         Label label = new Label();
         label.AutoSize = true;
         label.MaximumSize = new Size(640, 0);
         label.Margin = new Padding(0, 0, 0, 10);
         label.Text = PlainText(html);
         if (heading)
         {
            label.Font = new Font(Font.FontFamily, 12f, FontStyle.Bold);
         }
         Controls.Add(label);
      }

      private void AddLink(string attributes, string text)
      {
         string href = Attribute(attributes, "href");
         string target = Attribute(attributes, "target");
         string id = Attribute(attributes, "id");
         LinkLabel link = new LinkLabel();
         link.AutoSize = true;
         link.Margin = new Padding(10, 0, 0, 6);
         link.Text = text;
         link.LinkClicked += delegate { Follow(href, target); };
         if (id.Length > 0)
         {
            mLinksById[id] = link;
         }
         Controls.Add(link);
      }

      private void Follow(string href, string target)
      {
         Match external = sExternal.Match(href);
         if (external.Success)
         {
            MethodInfo method = ObjectForScripting == null ? null : ObjectForScripting.GetType().GetMethod(external.Groups[1].Value, Type.EmptyTypes);
            if (method != null)
            {
               method.Invoke(ObjectForScripting, null);
            }
            return;
         }
         Navigate(mUrl == null ? new Uri(href) : new Uri(mUrl, href), target);
      }

      private static string Attribute(string attributes, string name)
      {
         Match m = Regex.Match(attributes, @"\b" + name + @"\s*=\s*""([^""]*)""", RegexOptions.IgnoreCase);
         return m.Success ? System.Net.WebUtility.HtmlDecode(m.Groups[1].Value) : string.Empty;
      }

      private static string PlainText(string html)
      {
         string text = Regex.Replace(html, @"<[^>]+>", string.Empty);
         return Regex.Replace(System.Net.WebUtility.HtmlDecode(text), @"\s+", " ").Trim();
      }
   }
}
