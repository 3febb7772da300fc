// Stand-in for the outside control library, written from its callers: IP address, number and pattern-checked text boxes.
using System;
using System.Drawing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace EvteTo.CustomControls
{
   /// <summary>Four number boxes for a dotted IPv4 address.</summary>
   public class IPAddressEdit : UserControl
   {
      private readonly TextBox[] mParts = new TextBox[4];
      private readonly Label[] mDots = new Label[3];
      private bool mSetting;

      public IPAddressEdit()
      {
         BackColor = SystemColors.Window;
         BorderStyle = BorderStyle.Fixed3D;
         for (int i = 0; i < 4; i++)
         {
            TextBox tb = new TextBox();
            tb.BorderStyle = BorderStyle.None;
            tb.MaxLength = 3;
            tb.TextAlign = HorizontalAlignment.Center;
            int index = i;
            tb.KeyPress += delegate(object s, KeyPressEventArgs e) { OnPartKeyPress(index, e); };
            tb.TextChanged += delegate { OnPartChanged(index); };
            mParts[i] = tb;
            Controls.Add(tb);
            if (i < 3)
            {
               Label dot = new Label();
               dot.Text = ".";
               dot.AutoSize = false;
               dot.TextAlign = ContentAlignment.MiddleCenter;
               dot.BackColor = Color.Transparent;
               mDots[i] = dot;
               Controls.Add(dot);
            }
         }
         Size = new Size(130, 20);
         LayoutParts();
      }

      /// <summary>The address changed.</summary>
      public event EventHandler IpAddressChanged;

      /// <summary>Whether text is a dotted IPv4 address with four parts of 0 to 255.</summary>
      public static bool CheckIp(string text)
      {
         if (string.IsNullOrEmpty(text))
         {
            return false;
         }
         string[] parts = text.Trim().Split('.');
         if (parts.Length != 4)
         {
            return false;
         }
         foreach (string p in parts)
         {
            int v;
            if (p.Length == 0 || p.Length > 3 || !int.TryParse(p, NumberStyles.None, CultureInfo.InvariantCulture, out v) || v > 255)
            {
               return false;
            }
         }
         return true;
      }

      /// <summary>The address as "a.b.c.d", or "" while all four parts are empty.</summary>
      public string AddressString
      {
         get
         {
            bool empty = true;
            foreach (TextBox tb in mParts)
            {
               if (tb.Text.Length > 0)
               {
                  empty = false;
               }
            }
            if (empty)
            {
               return string.Empty;
            }
            return string.Join(".", new[] { mParts[0].Text, mParts[1].Text, mParts[2].Text, mParts[3].Text });
         }
         set
         {
            string[] parts = (value ?? string.Empty).Trim().Split('.');
            mSetting = true;
            try
            {
               for (int i = 0; i < 4; i++)
               {
                  mParts[i].Text = i < parts.Length && value != null && value.Trim().Length > 0 ? parts[i] : string.Empty;
               }
            }
            finally
            {
               mSetting = false;
            }
            RaiseChanged();
         }
      }

      /// <summary>The address as a number, first part in the highest byte; 0 when incomplete.</summary>
      public long Address
      {
         get
         {
            string s = AddressString;
            if (!CheckIp(s))
            {
               return 0;
            }
            long result = 0;
            foreach (string p in s.Split('.'))
            {
               result = (result << 8) | uint.Parse(p, CultureInfo.InvariantCulture);
            }
            return result;
         }
         set
         {
            if (value == 0)
            {
               AddressString = string.Empty;
               return;
            }
            uint v = unchecked((uint)value);
            AddressString = string.Format(CultureInfo.InvariantCulture, "{0}.{1}.{2}.{3}",
               (v >> 24) & 0xFF, (v >> 16) & 0xFF, (v >> 8) & 0xFF, v & 0xFF);
         }
      }

      public override string Text
      {
         get { return AddressString; }
         set
         {
            if (mParts[0] != null)
            {
               AddressString = value;
            }
         }
      }

      private void OnPartKeyPress(int index, KeyPressEventArgs e)
      {
         if (e.KeyChar == '.' || e.KeyChar == ' ')
         {
            e.Handled = true;
            if (index < 3 && mParts[index].Text.Length > 0)
            {
               mParts[index + 1].Focus();
               mParts[index + 1].SelectAll();
            }
            return;
         }
         if (e.KeyChar == '\b' && mParts[index].Text.Length == 0 && index > 0)
         {
            mParts[index - 1].Focus();
            mParts[index - 1].SelectionStart = mParts[index - 1].Text.Length;
            e.Handled = true;
            return;
         }
         if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
         {
            e.Handled = true;
         }
      }

      private void OnPartChanged(int index)
      {
         if (mSetting)
         {
            return;
         }
         TextBox tb = mParts[index];
         int v;
         if (tb.Text.Length > 0 && int.TryParse(tb.Text, out v) && v > 255)
         {
            tb.Text = "255";
            tb.SelectionStart = 3;
         }
         if (tb.Text.Length == 3 && index < 3 && tb.Focused)
         {
            mParts[index + 1].Focus();
            mParts[index + 1].SelectAll();
         }
         RaiseChanged();
      }

      private void RaiseChanged()
      {
         EventHandler handler = IpAddressChanged;
         if (handler != null)
         {
            handler(this, EventArgs.Empty);
         }
         OnTextChanged(EventArgs.Empty);
      }

      protected override void OnEnabledChanged(EventArgs e)
      {
         base.OnEnabledChanged(e);
         BackColor = Enabled ? SystemColors.Window : SystemColors.Control;
         foreach (TextBox tb in mParts)
         {
            tb.BackColor = BackColor;
         }
      }

      protected override void OnGotFocus(EventArgs e)
      {
         base.OnGotFocus(e);
         mParts[0].Focus();
      }

      protected override void OnResize(EventArgs e)
      {
         base.OnResize(e);
         LayoutParts();
      }

      // The form's scaling moves the parts after a resize: they are laid out again.
      protected override void OnLayout(LayoutEventArgs e)
      {
         base.OnLayout(e);
         LayoutParts();
      }

      private void LayoutParts()
      {
         if (mParts[3] == null)
         {
            return;
         }
         int dotWidth = 6;
         int partWidth = Math.Max(10, (ClientSize.Width - 3 * dotWidth) / 4);
         int h = Math.Max(ClientSize.Height, 1);
         int x = 0;
         for (int i = 0; i < 4; i++)
         {
            int top = Math.Max(0, (h - mParts[i].PreferredHeight) / 2);
            mParts[i].Bounds = new Rectangle(x, top, partWidth, mParts[i].PreferredHeight);
            x += partWidth;
            if (i < 3)
            {
               mDots[i].Bounds = new Rectangle(x, 0, dotWidth, h);
               x += dotWidth;
            }
         }
      }
   }

   /// <summary>Text box for a whole number between Min and Max, falling back to Default.</summary>
   public class NumericTextBox : TextBox
   {
      private int mMin = int.MinValue;
      private int mMax = int.MaxValue;
      private int mDefault;

      /// <summary>The user has finished typing (the box lost the focus or Enter was pressed).</summary>
      public OnInputCompleted OnInputCompleted;

      public int Min
      {
         get { return mMin; }
         set { mMin = value; }
      }

      public int Max
      {
         get { return mMax; }
         set { mMax = value; }
      }

      /// <summary>Value put back when the text is not a valid number.</summary>
      public int Default
      {
         get { return mDefault; }
         set { mDefault = value; }
      }

      /// <summary>The number shown; Default while the text is not a number.</summary>
      public int Value
      {
         get
         {
            int v;
            return int.TryParse(Text.Trim(), NumberStyles.Integer, CultureInfo.CurrentCulture, out v) ? v : mDefault;
         }
         set { Text = value.ToString(CultureInfo.CurrentCulture); }
      }

      /// <summary>How the current text stands against Min and Max.</summary>
      public InputCorrectness Check()
      {
         string text = Text.Trim();
         if (text.Length == 0)
         {
            return InputCorrectness.Incomplete;
         }
         long v;
         if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out v) || v < mMin || v > mMax)
         {
            return InputCorrectness.INVALID;
         }
         return InputCorrectness.OK;
      }

      /// <summary>Checks the text; tells the user and selects it when it is not valid.</summary>
      public bool DoValidation()
      {
         InputCorrectness result = Check();
         if (result == InputCorrectness.OK)
         {
            return true;
         }
         string range = string.Format(CultureInfo.CurrentCulture, "{0} - {1}", mMin, mMax);
         MessageBox.Show(FindForm(), range, FindForm() != null ? FindForm().Text : string.Empty,
            MessageBoxButtons.OK, MessageBoxIcon.Warning);
         Focus();
         SelectAll();
         return false;
      }

      private void Completed()
      {
         OnInputCompleted handler = OnInputCompleted;
         if (handler != null)
         {
            handler(this, Check());
         }
      }

      protected override void OnKeyPress(KeyPressEventArgs e)
      {
         bool sign = e.KeyChar == '-' && mMin < 0 && SelectionStart == 0 && !Text.Contains("-");
         if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !sign)
         {
            e.Handled = true;
         }
         if (e.KeyChar == '\r')
         {
            Completed();
         }
         base.OnKeyPress(e);
      }

      protected override void OnLeave(EventArgs e)
      {
         base.OnLeave(e);
         Completed();
      }
   }

   /// <summary>Text box whose text must match InputFormat while typing and FinalFormat when done.</summary>
   public class ValidatingTextBox : TextBox
   {
      private string mInputFormat = string.Empty;
      private string mLastValid = string.Empty;
      private bool mReverting;

      /// <summary>Pattern the text must match while it is typed; changes that break it are undone.</summary>
      public string InputFormat
      {
         get { return mInputFormat; }
         set
         {
            mInputFormat = value ?? string.Empty;
            mLastValid = Text;
         }
      }

      /// <summary>Pattern the finished text must match.</summary>
      public string FinalFormat { get; set; }

      /// <summary>Whether the text matches FinalFormat.</summary>
      public bool FormatValid()
      {
         if (string.IsNullOrEmpty(FinalFormat))
         {
            return true;
         }
         return Regex.IsMatch(Text, FinalFormat);
      }

      protected override void OnTextChanged(EventArgs e)
      {
         if (mReverting)
         {
            return;
         }
         if (mInputFormat.Length > 0 && Text.Length > 0 && !Regex.IsMatch(Text, mInputFormat))
         {
            int caret = Math.Max(0, SelectionStart - 1);
            mReverting = true;
            try
            {
               Text = mLastValid;
               SelectionStart = Math.Min(caret, Text.Length);
            }
            finally
            {
               mReverting = false;
            }
            return;
         }
         mLastValid = Text;
         base.OnTextChanged(e);
      }
   }

   /// <summary>HTML pane: a web browser where one can run, otherwise the page's text.</summary>
   public class HtmlView : UserControl
   {
      /// <summary>Handler of Navigating.</summary>
      public delegate void OnNavigating(WebBrowserNavigatingEventArgs e);

      private WebBrowser mBrowser;
      private TextBox mFallback;
      private string mDocumentText = string.Empty;

      public HtmlView()
      {
         try
         {
            mBrowser = new WebBrowser();
            mBrowser.Dock = DockStyle.Fill;
            mBrowser.Navigating += delegate(object s, WebBrowserNavigatingEventArgs e) { RaiseNavigating(e); };
            Controls.Add(mBrowser);
         }
         catch (Exception)
         {
            mBrowser = null;
            mFallback = new TextBox();
            mFallback.Multiline = true;
            mFallback.ReadOnly = true;
            mFallback.ScrollBars = ScrollBars.Vertical;
            mFallback.BorderStyle = BorderStyle.None;
            mFallback.BackColor = SystemColors.Window;
            mFallback.Dock = DockStyle.Fill;
            Controls.Add(mFallback);
         }
      }

      /// <summary>The pane is about to go to another page; the handler may cancel it.</summary>
      public event OnNavigating Navigating;

      /// <summary>HTML shown in the pane.</summary>
      public string DocumentText
      {
         get { return mDocumentText; }
         set
         {
            mDocumentText = value ?? string.Empty;
            if (mBrowser != null)
            {
               mBrowser.DocumentText = mDocumentText;
            }
            else
            {
               mFallback.Text = PlainText(mDocumentText);
            }
         }
      }

      /// <summary>Context menu, shortcut keys and script error messages of the browser.</summary>
      public void SetBrowserParameters(bool contextMenu, bool shortcuts, bool suppressScriptErrors)
      {
         if (mBrowser != null)
         {
            mBrowser.IsWebBrowserContextMenuEnabled = contextMenu;
            mBrowser.WebBrowserShortcutsEnabled = shortcuts;
            mBrowser.ScriptErrorsSuppressed = suppressScriptErrors;
         }
      }

      /// <summary>Goes to url.</summary>
      public void NavigateToURL(string url)
      {
         if (mBrowser != null)
         {
            mBrowser.Navigate(url);
            return;
         }
         Uri uri;
         Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uri);
         WebBrowserNavigatingEventArgs e = new WebBrowserNavigatingEventArgs(uri, string.Empty);
         RaiseNavigating(e);
         if (!e.Cancel)
         {
            mFallback.Text = url;
         }
      }

      private void RaiseNavigating(WebBrowserNavigatingEventArgs e)
      {
         OnNavigating handler = Navigating;
         if (handler != null)
         {
            handler(e);
         }
      }

      private static string PlainText(string html)
      {
         string text = Regex.Replace(html, @"<(script|style)[^>]*>.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
         text = Regex.Replace(text, @"<br\s*/?>|</p>|</div>|</li>|</tr>|</h\d>", "\r\n", RegexOptions.IgnoreCase);
         text = Regex.Replace(text, @"<[^>]+>", string.Empty);
         text = System.Net.WebUtility.HtmlDecode(text);
         return Regex.Replace(text, @"[ \t]+", " ").Trim();
      }
   }
}
