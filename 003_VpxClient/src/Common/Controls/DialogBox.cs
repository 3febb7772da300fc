/*
 * Builds a fixed-size message form by hand, with an icon, wrapped text, an optional check box and
 * a right-to-left row of buttons, and exposes it only through static helpers. Each helper picks a
 * caption key, icon, buttons and default button and passes them to the private Show. Show first
 * looks up a saved answer when a hint is requested. If none is found, it formats the resource
 * texts, builds and shows the form modally, and stores the answer when the check box was ticked.
 * OnLoad finishes the layout once the text label's wrapped size is known.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using VpxClient.Common.Localization;

namespace VpxClient.Common.Controls
{
   /// <summary>
   /// Message boxes whose texts are string resource keys, formatted with the arguments given. A
   /// box shown with a hint offers a "don't show this again" check box: the answer given with it
   /// checked is saved under the text key (in the preferences' SavedDialogResponses, which the
   /// client settings can clear) and returned from then on without showing the box.
   /// </summary>
   public class DialogBox : Form
   {
      #region Constants

      /// <summary>Where the saved answers of hinted boxes are kept, one value per text key.</summary>
      public const string SavedResponsesKey =
         "Software\\EvteTo\\Virtual Infrastructure Client\\Preferences\\UI\\SavedDialogResponses";

      /// <summary>
      /// Check box text used when a caller asks for a hint without naming its own.
      /// </summary>
      private const string DEFAULT_HINT_KEY = "Common.Controls.DialogBox.HintText.ShowMessage";

      #endregion

      #region Fields

      private Label mIconLabel;
      private Label mTextLabel;
      /// <summary>
      /// Hidden unless a hint text is given; Show reads its Checked state after the dialog closes
      /// to decide whether to save the answer.
      /// </summary>
      private CheckBox mHintCheckBox;
      private FlowLayoutPanel mButtonPanel;

      #endregion

      #region Constructor

      private DialogBox(string text, string caption, MessageBoxButtons buttons,
                        MessageBoxDefaultButton defaultButton, MessageBoxIcon icon, string hintText)
      {
         InitializeComponent();
         Text = caption;
         mTextLabel.Text = text;
         mIconLabel.Image = IconImage(icon);
         // A null hint leaves the check box hidden, and OnLoad then reserves no row for it.
         if (hintText != null)
         {
            mHintCheckBox.Text = hintText;
            mHintCheckBox.Visible = true;
         }
         AddButtons(buttons, defaultButton);
      }

      private void InitializeComponent()
      {
         this.mIconLabel = new Label();
         this.mTextLabel = new Label();
         this.mHintCheckBox = new CheckBox();
         this.mButtonPanel = new FlowLayoutPanel();
         this.SuspendLayout();
         //
         // mIconLabel
         //
         this.mIconLabel.Location = new Point(12, 12);
         this.mIconLabel.Name = "mIconLabel";
         this.mIconLabel.Size = new Size(36, 36);
         //
         // mTextLabel
         //
         this.mTextLabel.AutoSize = true;
         this.mTextLabel.Location = new Point(56, 12);
         this.mTextLabel.MaximumSize = new Size(420, 0);
         this.mTextLabel.Name = "mTextLabel";
         //
         // mHintCheckBox
         //
         this.mHintCheckBox.AutoSize = true;
         this.mHintCheckBox.Name = "mHintCheckBox";
         this.mHintCheckBox.Visible = false;
         //
         // mButtonPanel
         //
         this.mButtonPanel.AutoSize = true;
         this.mButtonPanel.FlowDirection = FlowDirection.RightToLeft;
         this.mButtonPanel.Name = "mButtonPanel";
         //
         // DialogBox
         //
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(500, 140);
         this.Controls.Add(this.mIconLabel);
         this.Controls.Add(this.mTextLabel);
         this.Controls.Add(this.mHintCheckBox);
         this.Controls.Add(this.mButtonPanel);
         this.FormBorderStyle = FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "DialogBox";
         this.ShowInTaskbar = false;
         this.StartPosition = FormStartPosition.CenterParent;
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      #region Layout

      private static Image IconImage(MessageBoxIcon icon)
      {
         Icon systemIcon;
         switch (icon)
         {
            case MessageBoxIcon.Error: systemIcon = SystemIcons.Error; break;
            case MessageBoxIcon.Warning: systemIcon = SystemIcons.Warning; break;
            case MessageBoxIcon.Question: systemIcon = SystemIcons.Question; break;
            // Any icon other than Error, Warning or Question, including None, shows the
            // information icon.
            default: systemIcon = SystemIcons.Information; break;
         }
         return systemIcon.ToBitmap();
      }

      /// <summary>
      /// The button's label is looked up by resource key, and its DialogResult closes the form with
      /// that answer; its name is built from the result, e.g. mButtonYes.
      /// </summary>
      private void AddButton(string textKey, DialogResult result, bool isDefault)
      {
         Button button = new Button();
         button.Text = Resource.GetString(textKey);
         button.DialogResult = result;
         button.Name = "mButton" + result;
         mButtonPanel.Controls.Add(button);
         if (isDefault)
         {
            // The default button answers Enter and takes the focus when the box opens.
            AcceptButton = button;
            ActiveControl = button;
         }
         // Escape answers with a Cancel or No button.
         if (result == DialogResult.Cancel || result == DialogResult.No)
         {
            CancelButton = button;
         }
      }

      /// <summary>Adds the buttons right to left, so they read left to right in their usual order.</summary>
      private void AddButtons(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton)
      {
         string[] keys;
         DialogResult[] results;
         switch (buttons)
         {
            case MessageBoxButtons.OKCancel:
               keys = new[] { "Common.Controls.DialogBox.OK", "Common.Controls.DialogBox.Cancel" };
               results = new[] { DialogResult.OK, DialogResult.Cancel };
               break;
            case MessageBoxButtons.YesNo:
               keys = new[] { "Common.Controls.DialogBox.Yes", "Common.Controls.DialogBox.No" };
               results = new[] { DialogResult.Yes, DialogResult.No };
               break;
            case MessageBoxButtons.YesNoCancel:
               keys = new[] { "Common.Controls.DialogBox.Yes", "Common.Controls.DialogBox.No", "Common.Controls.DialogBox.Cancel" };
               results = new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
               break;
            default:
               keys = new[] { "Common.Controls.DialogBox.OK" };
               results = new[] { DialogResult.OK };
               break;
         }
         // Maps the default button to an index, e.g. Button2 gives 1; anything but Button2 or
         // Button3 gives 0.
         int defaultIndex = defaultButton == MessageBoxDefaultButton.Button3 ? 2
            : defaultButton == MessageBoxDefaultButton.Button2 ? 1 : 0;
         // Iterates backwards because the panel flows right to left: for YesNoCancel, Cancel is
         // added first and ends up rightmost, so the buttons read Yes, No, Cancel.
         for (int i = keys.Length - 1; i >= 0; i--)
         {
            // The index is clamped to the last button, so Button3 on an OKCancel box makes Cancel
            // the default, and any default on an OK-only box makes OK the default.
            AddButton(keys[i], results[i], i == Math.Min(defaultIndex, keys.Length - 1));
         }
      }

      protected override void OnLoad(EventArgs e)
      {
         base.OnLoad(e);
         // Mono's auto-size wraps the text at the maximum width but keeps one line's height, so
         // the label takes the size of its text wrapped at that width.
         mTextLabel.AutoSize = false;
         mTextLabel.Size = mTextLabel.GetPreferredSize(mTextLabel.MaximumSize);
         // The next row starts 12 pixels below whichever ends lower, the icon (ending at 48) or
         // the wrapped text; e.g. text ending at 60 puts the row at 72.
         int top = Math.Max(mIconLabel.Bottom, mTextLabel.Bottom) + 12;
         if (mHintCheckBox.Visible)
         {
            mHintCheckBox.Location = new Point(mTextLabel.Left, top);
            // The hint takes its own row, which pushes the buttons to 8 pixels below it.
            top = mHintCheckBox.Bottom + 8;
         }
         // The width only grows, to fit the text plus a 16-pixel margin; the height is recomputed
         // to end 12 pixels below the buttons.
         ClientSize = new Size(Math.Max(ClientSize.Width, mTextLabel.Right + 16), top + mButtonPanel.Height + 12);
         // Right-aligns the button row 8 pixels from the edge, using the width just set.
         mButtonPanel.Location = new Point(ClientSize.Width - mButtonPanel.Width - 8, top);
      }

      #endregion

      #region Saved answers

      /// <summary>
      /// Reads the answer saved under the text key for the current user; a missing key, a missing
      /// value or any failure, including a stored name that Enum.Parse rejects, yields null, so the
      /// box is shown.
      /// </summary>
      private static DialogResult? SavedResponse(string textKey)
      {
         try
         {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SavedResponsesKey))
            {
               object value = key == null ? null : key.GetValue(textKey);
               if (value != null)
               {
                  // Values are stored as enum names such as Yes, the form SaveResponse writes.
                  return (DialogResult)Enum.Parse(typeof(DialogResult), value.ToString());
               }
            }
         }
         catch (Exception)
         {
         }
         return null;
      }

      /// <summary>
      /// Creates the key if needed and stores the answer's name; a failure is only traced, and the
      /// caller still gets its answer.
      /// </summary>
      private static void SaveResponse(string textKey, DialogResult result)
      {
         try
         {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SavedResponsesKey))
            {
               key.SetValue(textKey, result.ToString());
            }
         }
         catch (Exception ex)
         {
            VirtualInfrastructure.Utils.Log.Trace(ex);
         }
      }

      #endregion

      #region Showing

      /// <summary>
      /// With no arguments, the resource text is returned unchanged, so braces in it are not
      /// treated as format items.
      /// </summary>
      private static string Format(string key, string[] args)
      {
         string text = Resource.GetString(key);
         return args == null || args.Length == 0 ? text : String.Format(text, args);
      }

      /// <summary>
      /// Shows the box; with a hint key, a saved answer is returned without showing it, and an
      /// answer given with the check box checked is saved.
      /// </summary>
      private static DialogResult Show(string textKey, string[] args, string captionKey, string[] captionArgs,
                                       MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
                                       MessageBoxIcon icon, string hintKey)
      {
         // Saved answers are looked up only when a hint is requested. The lookup uses the text key
         // alone, so one saved answer covers every set of arguments for that key.
         if (hintKey != null)
         {
            DialogResult? saved = SavedResponse(textKey);
            if (saved != null)
            {
               return saved.Value;
            }
         }
         using (DialogBox box = new DialogBox(Format(textKey, args), Format(captionKey, captionArgs),
                                              buttons, defaultButton, icon,
                                              hintKey == null ? null : Resource.GetString(hintKey)))
         {
            // The application window owns the box when there is one; otherwise the box is shown
            // unowned.
            IWin32Window owner = Globals.TheApp;
            DialogResult result = owner == null ? box.ShowDialog() : box.ShowDialog(owner);
            // Whichever result closed the box is saved, as long as the check box was ticked.
            if (hintKey != null && box.mHintCheckBox.Checked)
            {
               SaveResponse(textKey, result);
            }
            return result;
         }
      }

      public static DialogResult ShowError(string textKey)
      {
         return ShowError(textKey, null);
      }

      public static DialogResult ShowError(string textKey, string[] args)
      {
         return ShowError(textKey, args, "Common.Util.Error", null);
      }

      public static DialogResult ShowError(string textKey, string[] args, string captionKey, string[] captionArgs)
      {
         return Show(textKey, args, captionKey, captionArgs, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                     MessageBoxIcon.Error, null);
      }

      public static DialogResult ShowInfo(string textKey, string[] args)
      {
         return ShowInfo(textKey, args, "Common.Controls.DialogBox.InformationCaption");
      }

      public static DialogResult ShowInfo(string textKey, string[] args, string captionKey)
      {
         return Show(textKey, args, captionKey, null, MessageBoxButtons.OK, MessageBoxDefaultButton.Button1,
                     MessageBoxIcon.Information, null);
      }

      /// <summary>With showHint, the box offers not to be shown again.</summary>
      public static DialogResult ShowInfo(string textKey, string[] args, bool showHint)
      {
         return Show(textKey, args, "Common.Controls.DialogBox.InformationCaption", null,
                     MessageBoxButtons.OK, MessageBoxDefaultButton.Button1, MessageBoxIcon.Information,
                     showHint ? DEFAULT_HINT_KEY : null);
      }

      public static DialogResult ShowYesNoQs(string textKey, string[] args)
      {
         return ShowYesNoQs(textKey, args, "Common.Controls.DialogBox.QuestionCaption");
      }

      public static DialogResult ShowYesNoQs(string textKey, string[] args, string captionKey)
      {
         // Button2 of YesNo is No, so Enter answers No.
         return Show(textKey, args, captionKey, null, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2,
                     MessageBoxIcon.Question, null);
      }

      /// <summary>A warning with the buttons given; with showHint, the hint key's text is the check box's.</summary>
      public static DialogResult ShowWarning(MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton,
                                             string textKey, string[] args, bool showHint, string hintKey)
      {
         // Without showHint, the hint key is ignored; with it, a null hint key falls back to the
         // default hint text.
         return Show(textKey, args, "Common.Util.Warning", null, buttons, defaultButton, MessageBoxIcon.Warning,
                     showHint ? (hintKey ?? DEFAULT_HINT_KEY) : null);
      }

      /// <summary>Shows the error's message; a server fault is shown as the server gave it.</summary>
      public static DialogResult ShowException(Exception ex)
      {
         // Traces the error before showing it, and reports OK however the other dialog was closed.
         VirtualInfrastructure.Utils.Log.Trace(ex);
         VpxClientCommon.Util.Dialogs.ShowException(ex);
         return DialogResult.OK;
      }

      #endregion
   }
}
