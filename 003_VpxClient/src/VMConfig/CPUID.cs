/*
 * Shows a dialog for editing a virtual machine's per-register CPUID mask strings, with one tab for
 * vendor-less levels (the Intel tab) and one for AMD levels. The constructor clones the editor's
 * CPUID array and looks up the guest OS descriptor. For each vendor-less level in the descriptor,
 * it finds or creates the matching vendor-less and AMD entries in the clone, then adds a heading
 * and four register rows to each list. Each row carries a LevelItemTag that ties it to one
 * register of one entry. Edits and resets write through that tag into the clone, and OK hands the
 * whole clone back to the editor, so Cancel discards every change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using EvteTo.CustomControls;
using Vmomi.Host;
using Vmomi.Vm;

using VirtualInfrastructure;
using VirtualInfrastructure.Utils;

using VpxClient.Common.Localization;
using VpxClient.Common.Util;

namespace VpxClient.VMConfig
{
    /// <summary>
    /// Summary description for CPUID.
    /// </summary>
    public class CPUID : System.Windows.Forms.Form
    {
        /// <summary>
        /// Characters a mask may contain once whitespace and colons are removed; StripValue
        /// uppercases its input first, so lowercase letters are accepted too.
        /// </summary>
        protected static readonly string sValidChars = "-01TFXHR";
        /// <summary>
        /// A position holding this character is filled from the underlying value by ApplyMask
        /// instead of from the mask.
        /// </summary>
        protected static readonly char sDefaultChar = '-';
        /// <summary>
        /// A 32-character string of the default character; ApplyMask uses it as the base when there
        /// is no default, so unmasked positions stay '-' in the result.
        /// </summary>
        protected static string sClear = new string(sDefaultChar, 32);
        /// <summary>
        /// Assigned the padded form of sClear by the ConfigEditor constructor each time a dialog is
        /// built.
        /// </summary>
        protected static string sPaddedClear = null;

        /// <summary>
        /// Monospaced font for the value columns, so the space-separated groups of four line up
        /// from row to row.
        /// </summary>
        protected static Font sFont = new Font("Courier New", 8.5f);

        private System.Windows.Forms.TabControl tabset;
        private System.Windows.Forms.TabPage tabIntel;
        private System.Windows.Forms.TabPage tabAMD;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnLegend;
        private System.Windows.Forms.Label static1Intel;
        private System.Windows.Forms.Label static1AMD;

        private ListViewEx listIntel;
        private ColumnHeaderEx colRegisterIntel;
        private ColumnHeaderEx colValueIntel;
        private ListViewEx listAMD;
        private ColumnHeaderEx colRegisterAMD;
        private ColumnHeaderEx colValueAMD;

        private System.Windows.Forms.GroupBox grpDefaultIntel;
        private System.Windows.Forms.Label staticResultsIntel;
        private System.Windows.Forms.TextBox txtResultsIntel;
        private System.Windows.Forms.Label staticDefaultIntel;
        private System.Windows.Forms.TextBox txtDefaultIntel;
        private System.Windows.Forms.Button btnResetRowIntel;
        private System.Windows.Forms.Button btnResetAllIntel;

        private System.Windows.Forms.GroupBox grpDefaultAMD;
        private System.Windows.Forms.Label staticResultsAMD;
        private System.Windows.Forms.TextBox txtResultsAMD;
        private System.Windows.Forms.Label staticDefaultAMD;
        private System.Windows.Forms.TextBox txtDefaultAMD;
        private System.Windows.Forms.Button btnResetRowAMD;
        private System.Windows.Forms.Button btnResetAllAMD;

        /// <summary>
        /// Created with the form; ShowLegend shows it and OnClosing hides it again.
        /// </summary>
        protected CPUIDLegend mLegendBox = new CPUIDLegend();

        private System.Windows.Forms.ContextMenu mMenuRegister;
        private System.Windows.Forms.MenuItem menuItem3;
        private System.Windows.Forms.MenuItem mMiEdit;
        private System.Windows.Forms.MenuItem mMiReset;
        private System.Windows.Forms.MenuItem mMiLegend;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Supplies the source CPUID array and the guest id and options; its CPUID is replaced only
        /// in OnOK.
        /// </summary>
        protected ConfigEditor mCE;
        protected GuestOsDescriptor mGOS;
        private System.Windows.Forms.Label static2Intel;
        private System.Windows.Forms.Label static2AMD;
        /// <summary>
        /// Working copy of the VM's CPUID levels; every Set call writes into an entry of this
        /// array.
        /// </summary>
        protected CpuIdInfoArray mData;

        public CPUID()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// The constructor builds all rows at once, and later handlers only change values, never
        /// the set of rows.
        /// </summary>
        public CPUID(ConfigEditor ce)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            colValueIntel.SetFont(sFont);
            colValueAMD.SetFont(sFont);
            // Rewrites a static with the same value on every construction; it depends only on
            // sClear.
            sPaddedClear = PadValue(sClear);

            mCE = ce;
            // Working on a clone means that closing with Cancel leaves mCE.CPUID exactly as it
            // was.
            mData = (CpuIdInfoArray)(((ArrayObject)ce.CPUID).ValueClone());
            mGOS = ConfigHelpers.FindGOS(mCE.OutSpec.GuestId,mCE.Options,true);

            // In builds where the assert does not stop execution, a null descriptor skips the
            // whole loop and both lists stay empty.
            VpxDebug.Assert(mGOS != null,"CPUID: Invalid VM GOS tag and no default GOS.");

            if (mGOS != null)
            {
                // An empty mask list is only traced, not treated as an error; the dialog then
                // opens with no rows.
                if (mGOS.CpuFeatureMask.Count == 0)
                {
                    Log.Trace(
                        "CPUID: Master CPUID info for this GOS (" +
                            mCE.OutSpec.GuestId + ") is missing, display will be empty.");
                }

                /* reconcile cpuid info */
                foreach (CpuIdInfo vminfo in mGOS.CpuFeatureMask)
                {
                    // Only vendor-less descriptor entries drive the rows; AMD descriptor entries
                    // are reached through the inner search as the AMD defaults for the same level.
                    if ((vminfo.Vendor == null) ||
                        (vminfo.Vendor == string.Empty))
                    {
                        /* look for corresponding AMD mask info if necessary */
                        CpuIdInfo goslevelinfoAMD = null;

                        // Takes the first AMD entry for the level, matching the vendor
                        // case-insensitively; if none exists, AMD rows fall back to the
                        // vendor-less defaults.
                        foreach (CpuIdInfo info in mGOS.CpuFeatureMask)
                        {
                            if ((info.Level == vminfo.Level) &&
                                (info.Vendor != null) &&
                                (string.Compare(info.Vendor, "AMD", true) == 0))
                            {
                                goslevelinfoAMD = info;
                                break;
                            }
                        }

                        /* look for corresponding Intel/AMD VM info, if there is any */
                        CpuIdInfo vmlevelinfoIntel = null;
                        CpuIdInfo vmlevelinfoAMD = null;

                        // The loop does not break, so if the clone holds several entries for one
                        // level and vendor, the last one found is the one edited.
                        foreach (CpuIdInfo info in mData)
                        {
                            if (info.Level == vminfo.Level)
                            {
                                if ((info.Vendor == null) ||
                                    (info.Vendor == string.Empty))
                                {
                                    vmlevelinfoIntel = info;
                                }
                                else if (string.Compare(info.Vendor, "AMD", true)==0)
                                {
                                    vmlevelinfoAMD = info;
                                }
                            }
                        }

                        /* create CPU feature mask sets if none were found */
                        if (vmlevelinfoIntel == null)
                        {
                            // New entries carry only Level and Vendor; they are appended even if
                            // never edited, so OK writes them back as well.
                            vmlevelinfoIntel = CreateLevel(vminfo, false);
                            mData.Add(vmlevelinfoIntel);
                        }

                        if (vmlevelinfoAMD == null)
                        {
                            vmlevelinfoAMD = CreateLevel(vminfo, true);
                            mData.Add(vmlevelinfoAMD);
                        }

                        /* display the CPU feature mask UI elements */
                        AddLevel(vminfo, goslevelinfoAMD, vmlevelinfoIntel, vmlevelinfoAMD);
                    }
                }
            }

            // With nothing selected yet, this empties all four detail boxes.
            UpdateDetails();
        }

        protected enum Register { Eax, Ebx, Ecx, Edx };

        /// <summary>
        /// Binds one list row to one register of one VM level and caches its default and current
        /// strings in raw (32 characters) and padded (space-grouped) forms.
        /// </summary>
        protected class LevelItemTag
        {
            public CpuIdInfo    vmLevel;         /* the level object we apply to */
            public Register     register;        /* the register corresponding to this item */
            public CpuIdInfo    otherVMLevel;    /* other VM level, if we are AMD */
            public string       rawDefault;      /* the GOS-defined bit values for this level's register */
            public string       paddedDefault;   /* the same, in padded form */
            public string       rawCurrent;      /* the VM-specific bit values */
            public string       paddedCurrent;   /* the same, but padded */

            /// <summary>
            /// intellevel and basegoslevel are both null for vendor-less rows and both set for AMD
            /// rows. For AMD rows, goslevel is the AMD descriptor entry (possibly null), and
            /// basegoslevel supplies the default when goslevel is null or that register is empty.
            /// </summary>
            public LevelItemTag(
                CpuIdInfo vmlevel,
                Register reg,
                CpuIdInfo intellevel,
                CpuIdInfo goslevel,
                CpuIdInfo basegoslevel)
            {
                VpxDebug.Assert(
                    (intellevel == null) == (basegoslevel == null),
                    "LevelItemTag: inconsistent construction arguments");

                vmLevel = vmlevel;
                register = reg;
                otherVMLevel = intellevel;

                // StripValue resets ok on every call and it is never read here, so stored values
                // are kept as filtered even if malformed.
                bool ok = true;

                switch (register)
                {
                case Register.Eax:
                    rawCurrent = CPUID.StripValue(vmLevel.Eax, ref ok);

                    if ((goslevel == null) ||
                        (goslevel.Eax == string.Empty))
                    {
                        VpxDebug.Assert(
                            (basegoslevel != null) &&
                            (basegoslevel.Eax != string.Empty),
                            "LevelItemTag: Missing GOS default CPUID level " +
                                vmlevel.Level.ToString("x") +
                                " Eax");

                        rawDefault = CPUID.StripValue(basegoslevel.Eax, ref ok);
                    }
                    else
                    {
                        rawDefault = CPUID.StripValue(goslevel.Eax, ref ok);
                    }

                    break;

                case Register.Ebx:
                    rawCurrent = CPUID.StripValue(vmLevel.Ebx, ref ok);

                    if ((goslevel == null) ||
                        (goslevel.Ebx == string.Empty))
                    {
                        VpxDebug.Assert(
                            (basegoslevel != null) &&
                            (basegoslevel.Ebx != string.Empty),
                            "LevelItemTag: Missing GOS default CPUID level " +
                                vmlevel.Level.ToString("x") +
                                " Ebx");

                        rawDefault = CPUID.StripValue(basegoslevel.Ebx, ref ok);
                    }
                    else
                    {
                        rawDefault = CPUID.StripValue(goslevel.Ebx, ref ok);
                    }

                    break;

                case Register.Ecx:
                    rawCurrent = CPUID.StripValue(vmLevel.Ecx, ref ok);

                    if ((goslevel == null) ||
                        (goslevel.Ecx == string.Empty))
                    {
                        VpxDebug.Assert(
                            (basegoslevel != null) &&
                            (basegoslevel.Ecx != string.Empty),
                            "LevelItemTag: Missing GOS default CPUID level " +
                                vmlevel.Level.ToString("x") +
                                " Ecx");

                        rawDefault = CPUID.StripValue(basegoslevel.Ecx, ref ok);
                    }
                    else
                    {
                        rawDefault = CPUID.StripValue(goslevel.Ecx, ref ok);
                    }

                    break;

                case Register.Edx:
                    rawCurrent = CPUID.StripValue(vmLevel.Edx, ref ok);

                    if ((goslevel == null) ||
                        (goslevel.Edx == string.Empty))
                    {
                        VpxDebug.Assert(
                            (basegoslevel != null) &&
                            (basegoslevel.Edx != string.Empty),
                            "LevelItemTag: Missing GOS default CPUID level " +
                                vmlevel.Level.ToString("x") +
                                " Edx");

                        rawDefault = CPUID.StripValue(basegoslevel.Edx, ref ok);
                    }
                    else
                    {
                        rawDefault = CPUID.StripValue(goslevel.Edx, ref ok);
                    }

                    break;
                }

                // A current value is either absent or at least 32 characters long; PadValue below
                // asserts exactly 32.
                VpxDebug.Assert(
                    (rawCurrent == string.Empty) ||
                    (rawCurrent.Length >= 32),
                    "Invalid rawCurrent CPUID value");

                paddedCurrent = CPUID.PadValue(rawCurrent);
                paddedDefault = CPUID.PadValue(rawDefault);
            }

            /// <summary>
            /// Overlays the current value onto the default. For example, a default starting "0101"
            /// under a current value starting "-1X-" yields "01X1". With no current value, an AMD
            /// row overlays the vendor-less VM value for the same register, and a vendor-less row
            /// returns the plain default.
            /// </summary>
            public string ComputeResults()
            {
                string ret = rawDefault;

                if (rawCurrent != string.Empty)
                {
                    ret = CPUID.ApplyMask(ret, rawCurrent);
                }
                else if (otherVMLevel != null)
                {
                    string otherVMbits = string.Empty;
                    bool ok = true;

                    switch (register)
                    {
                    case Register.Eax:
                        otherVMbits = CPUID.StripValue(otherVMLevel.Eax, ref ok);
                        break;

                    case Register.Ebx:
                        otherVMbits = CPUID.StripValue(otherVMLevel.Ebx, ref ok);
                        break;

                    case Register.Ecx:
                        otherVMbits = CPUID.StripValue(otherVMLevel.Ecx, ref ok);
                        break;

                    case Register.Edx:
                        otherVMbits = CPUID.StripValue(otherVMLevel.Edx, ref ok);
                        break;
                    }

                    if ((otherVMbits != null) &&
                        (otherVMbits != string.Empty))
                    {
                        ret = CPUID.ApplyMask(ret, otherVMbits);
                    }
                }

                return ret;
            }

            /// <summary>
            /// Expects either an empty string or a stripped 32-character value. It updates both
            /// cached forms and writes the colon-separated form into the VM entry; empty becomes
            /// null through PadForVMODL, which clears that register.
            /// </summary>
            public void Set(string newval)
            {
                rawCurrent = newval;
                paddedCurrent = CPUID.PadValue(newval);

                switch (register)
                {
                case Register.Eax:
                    vmLevel.Eax = CPUID.PadForVMODL(newval);
                    break;

                case Register.Ebx:
                    vmLevel.Ebx = CPUID.PadForVMODL(newval);
                    break;

                case Register.Ecx:
                    vmLevel.Ecx = CPUID.PadForVMODL(newval);
                    break;

                case Register.Edx:
                    vmLevel.Edx = CPUID.PadForVMODL(newval);
                    break;
                }
            }

            public void Clear()
            {
                Set(string.Empty);
            }
        }



        /// <summary>
        /// Uppercases the value, drops whitespace and colons, and keeps only valid characters. ok
        /// ends false if any other character appears or the kept length is not 32, but the filtered
        /// string is returned either way. Null or empty returns empty with ok true, which callers
        /// treat as "no value".
        /// </summary>
        public static string StripValue(string val, ref bool ok)
        {
            // Overwrites whatever the caller passed in, so ok reflects only this call.
            ok = true;

            if ((val == null) || (val == string.Empty))
            {
                return string.Empty;
            }

            val = val.ToUpper();

            string ret = string.Empty;

            foreach (char ch in val)
            {
                if (!Char.IsWhiteSpace(ch) &&
                    (ch != ':'))
                {
                    // An invalid character is dropped rather than kept, so "0000 000Z..." flags
                    // failure and also comes back one character short.
                    if (sValidChars.IndexOf(ch) < 0)
                    {
                        ok = false;
                    }
                    else
                    {
                        ret += ch;
                    }
                }
            }

            if (ret.Length != 32)
            {
                ok = false;
            }

            return ret;
        }

        /// <summary>
        /// Splits a 32-character value into eight groups of four joined by spaces, giving 39
        /// characters, e.g. "0000 1111 ...". Empty or null gives empty, which the list and text
        /// boxes show as a blank value.
        /// </summary>
        public static string PadValue(string val)
        {
            if ((val == null) || (val == string.Empty))
            {
                return string.Empty;
            }

            VpxDebug.Assert(val.Length == 32, "Bad call to PadValue on non-32-char string");

            string ret =
                val.Substring(0,4) + " " +
                val.Substring(4,4) + " " +
                val.Substring(8,4) + " " +
                val.Substring(12,4) + " " +
                val.Substring(16,4) + " " +
                val.Substring(20,4) + " " +
                val.Substring(24,4) + " " +
                val.Substring(28,4);

            return ret;
        }

        /// <summary>
        /// Produces the colon-separated storage form, e.g. "0000:1111:...", from any spacing the
        /// input had. Empty or null gives null, so Set with an empty value unsets the register on
        /// the VM entry.
        /// </summary>
        public static string PadForVMODL(string val)
        {
            if ((val == null) || (val == string.Empty))
            {
                return null;
            }

            bool ok = true;
            string clean = StripValue(val, ref ok);

            VpxDebug.Assert(ok, "CPUID.PadForVMODL: invalid argument '" + val + "'");

            string ret =
                clean.Substring(0,4) + ":" +
                clean.Substring(4,4) + ":" +
                clean.Substring(8,4) + ":" +
                clean.Substring(12,4) + ":" +
                clean.Substring(16,4) + ":" +
                clean.Substring(20,4) + ":" +
                clean.Substring(24,4) + ":" +
                clean.Substring(28,4);

            return ret;
        }

        /// <summary>
        /// Character by character, takes the mask wherever it is not '-' and the original
        /// elsewhere. A null or empty mask returns orig unchanged, and a null or empty orig is
        /// treated as all '-'.
        /// </summary>
        public static string ApplyMask(string orig, string mask)
        {
            if ((mask == null) || (mask == string.Empty))
            {
                return orig;
            }

            VpxDebug.Assert(mask.Length == 32, "Bad mask passed to ApplyMask");

            if ((orig == null) || (orig == string.Empty))
            {
                orig = sClear;
            }

            VpxDebug.Assert(orig.Length == 32, "Bad orig passed to ApplyMask");

            string ret = string.Empty;
            int idx;

            // Both strings are 32 characters by this point, so indexing up to 31 stays in range.
            for (idx = 0; idx < 32; idx++)
            {
                if (mask[idx] != sDefaultChar)
                {
                    ret += mask[idx];
                }
                else
                {
                    ret += orig[idx];
                }
            }

            return ret;
        }

        /// <summary>
        /// Chooses the list on the visible tab; any tab other than AMD falls through to the Intel
        /// list after the assert.
        /// </summary>
        protected ListViewEx CurrentList()
        {
            if (tabset.SelectedTab == tabAMD)
            {
                return listAMD;
            }

            VpxDebug.Assert(tabset.SelectedTab == tabIntel,
                "Funny, no current tab in CPUID box");

            return listIntel;
        }



        /// <summary>
        /// The empty vendor string marks a vendor-less entry, matching the test the constructor
        /// uses to find existing entries.
        /// </summary>
        protected CpuIdInfo CreateLevel(CpuIdInfo gosinfo, bool AMD)
        {
            CpuIdInfo level = CpuIdInfo.NewInstance();

            level.Level = gosinfo.Level;
            level.Vendor = AMD ? "AMD" : string.Empty;

            return level;
        }

        /// <summary>
        /// The tag is built before the row is added, so its padded current value becomes the row's
        /// initial text in the value column, and the row is nested under the level heading.
        /// </summary>
        protected void AddRegisterItem(
            ListViewEx list,
            CpuIdInfo vminfo,
            Register reg,
            CpuIdInfo basevminfo,
            CpuIdInfo gosinfo,
            CpuIdInfo basegosinfo,
            string label,
            ListViewItem levelheading)
        {
            ListViewItem item = list.AddItem(label,0);

            LevelItemTag tag = new LevelItemTag(vminfo, reg, basevminfo,gosinfo, basegosinfo);

            list.SetItemTag(item,tag);
            list.AddSubItem(item,tag.paddedCurrent,0);

            list.Items.Add(item);
            list.SetParentItem(item,levelheading);
        }

        /// <summary>
        /// Keeps the two lists in step, with the same headings and rows in the same order, which
        /// the assert checks on entry.
        /// </summary>
        protected void AddLevel(CpuIdInfo gosinfo, CpuIdInfo amdgosinfo, CpuIdInfo vmIntel, CpuIdInfo vmAMD)
        {
            VpxDebug.Assert(
                listIntel.Items.Count == listAMD.Items.Count,
                "List item count mismatch!");

            // Only the first level adds the placeholder rows, so each list holds exactly one.
            if (listIntel.Items.Count == 0)
            {
                /* hidden none row to prevent save-off of initial sort */
                ListViewItem sortHack = listIntel.AddItem(string.Empty, 0);
                listIntel.Items.Add(sortHack);

                /* hidden none row to prevent save-off of initial sort */
                sortHack = listAMD.AddItem(string.Empty, 0);
                listAMD.Items.Add(sortHack);
            }

            // The level number is shown in lowercase hex, e.g. level 1 shows "1" and 0x80000001
            // shows "80000001".
            string catitemlabel = String.Format(
                Resource.GetString("VMConfig.CPUID.LevelVar"),
                gosinfo.Level.ToString("x"));

            /* add the new level headings, with children */
            ListViewItem heading = listIntel.AddCategory(catitemlabel);
            ListViewItem amdheading = listAMD.AddCategory(catitemlabel);

            // Vendor-less rows get no fallbacks; AMD rows get the vendor-less VM entry and
            // descriptor entry as fallbacks, and amdgosinfo may be null.
            AddRegisterItem(
                listIntel, vmIntel, Register.Eax, null, gosinfo, null,
                "eax", heading);
            AddRegisterItem(
                listAMD, vmAMD, Register.Eax, vmIntel, amdgosinfo, gosinfo,
                "eax", amdheading);

            AddRegisterItem(listIntel, vmIntel, Register.Ebx, null, gosinfo, null,
                "ebx", heading);
            AddRegisterItem(listAMD, vmAMD, Register.Ebx, vmIntel, amdgosinfo, gosinfo,
                "ebx", amdheading);

            AddRegisterItem(listIntel, vmIntel, Register.Ecx, null, gosinfo, null,
                "ecx", heading);
            AddRegisterItem(listAMD, vmAMD, Register.Ecx, vmIntel, amdgosinfo, gosinfo,
                "ecx", amdheading);

            AddRegisterItem(listIntel, vmIntel, Register.Edx, null, gosinfo, null,
                "edx", heading);
            AddRegisterItem(listAMD, vmAMD, Register.Edx, vmIntel, amdgosinfo, gosinfo,
                "edx", amdheading);
        }

        /// <summary>
        /// Fills both tabs' detail boxes with the same values, since only one tab is visible at a
        /// time. Any state other than exactly one selected register row clears them all.
        /// </summary>
        protected void UpdateDetails()
        {
            ListViewEx list = CurrentList();

            if (list.SelectedItems.Count == 1)
            {
                ListViewItem item = list.SelectedItems[0];
                // The row's Tag is an ItemInfo whose own Tag holds the LevelItemTag given to
                // SetItemTag; heading rows carry no LevelItemTag.
                ItemInfo info = (ItemInfo)item.Tag;

                if (info != null)
                {
                    LevelItemTag tag = info.Tag as LevelItemTag;

                    if (tag != null)
                    {
                        txtDefaultIntel.Text = tag.paddedDefault;
                        txtDefaultAMD.Text = tag.paddedDefault;
                        string results = tag.ComputeResults();
                        // The result is computed in raw form and padded only for display, so it is
                        // empty when neither a default nor any mask exists.
                        results = PadValue(results);
                        txtResultsIntel.Text = results;
                        txtResultsAMD.Text = results;
                        return;
                    }
                }
            }

            txtDefaultIntel.Text = string.Empty;
            txtResultsIntel.Text = string.Empty;
            txtDefaultAMD.Text = string.Empty;
            txtResultsAMD.Text = string.Empty;
        }

        protected void ShowLegend()
        {
            mLegendBox.Show();
        }

        /// <summary>
        /// Clears the tag and its VM register, then blanks both the list's stored text for the
        /// value cell and the visible subitem text, so that what is displayed matches the data.
        /// </summary>
        protected void ClearRegister(ListViewItem item)
        {
            ItemInfo info = (ItemInfo)item.Tag;

            if (info != null)
            {
                LevelItemTag tag = info.Tag as LevelItemTag;

                if (tag != null)
                {
                    tag.Clear();

                    ListViewEx list = (ListViewEx)item.ListView;
                    TextObject text = list.GetObject(item.SubItems[1]) as TextObject;

                    text.TextList[0] = string.Empty;
                    item.SubItems[1].Text = string.Empty;
                }
            }
        }

        protected void ClearItem(ListViewEx list)
        {
            if (list.SelectedItems.Count == 1)
            {
                ListViewItem item = list.SelectedItems[0];
                ClearRegister(item);
            }
        }

        /// <summary>
        /// Visits every row, including headings and the placeholder; ClearRegister skips any row
        /// whose ItemInfo tag is not a LevelItemTag.
        /// </summary>
        protected void ClearPage(ListViewEx list)
        {
            foreach (ListViewItem item in list.Items)
            {
                ClearRegister(item);
            }
        }

        /// <summary>
        /// Both tabs' reset-all buttons route here, so either one clears the Intel and AMD rows
        /// together.
        /// </summary>
        protected void ClearAll()
        {
            ClearPage(listIntel);
            ClearPage(listAMD);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CPUID));
            this.tabset = new System.Windows.Forms.TabControl();
            this.tabIntel = new System.Windows.Forms.TabPage();
            this.static2Intel = new System.Windows.Forms.Label();
            this.grpDefaultIntel = new System.Windows.Forms.GroupBox();
            this.staticResultsIntel = new System.Windows.Forms.Label();
            this.txtResultsIntel = new System.Windows.Forms.TextBox();
            this.staticDefaultIntel = new System.Windows.Forms.Label();
            this.txtDefaultIntel = new System.Windows.Forms.TextBox();
            this.btnResetRowIntel = new System.Windows.Forms.Button();
            this.btnResetAllIntel = new System.Windows.Forms.Button();
            this.listIntel = new EvteTo.CustomControls.ListViewEx();
            this.colRegisterIntel = new EvteTo.CustomControls.ColumnHeaderEx();
            this.colValueIntel = new EvteTo.CustomControls.ColumnHeaderEx();
            this.mMenuRegister = new System.Windows.Forms.ContextMenu();
            this.mMiEdit = new System.Windows.Forms.MenuItem();
            this.mMiReset = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.mMiLegend = new System.Windows.Forms.MenuItem();
            this.static1Intel = new System.Windows.Forms.Label();
            this.tabAMD = new System.Windows.Forms.TabPage();
            this.static2AMD = new System.Windows.Forms.Label();
            this.grpDefaultAMD = new System.Windows.Forms.GroupBox();
            this.staticResultsAMD = new System.Windows.Forms.Label();
            this.txtResultsAMD = new System.Windows.Forms.TextBox();
            this.staticDefaultAMD = new System.Windows.Forms.Label();
            this.txtDefaultAMD = new System.Windows.Forms.TextBox();
            this.btnResetRowAMD = new System.Windows.Forms.Button();
            this.btnResetAllAMD = new System.Windows.Forms.Button();
            this.listAMD = new EvteTo.CustomControls.ListViewEx();
            this.colRegisterAMD = new EvteTo.CustomControls.ColumnHeaderEx();
            this.colValueAMD = new EvteTo.CustomControls.ColumnHeaderEx();
            this.static1AMD = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnLegend = new System.Windows.Forms.Button();
            this.tabset.SuspendLayout();
            this.tabIntel.SuspendLayout();
            this.grpDefaultIntel.SuspendLayout();
            this.tabAMD.SuspendLayout();
            this.grpDefaultAMD.SuspendLayout();
            this.SuspendLayout();
            //
            // tabset
            //
            this.tabset.AccessibleDescription = resources.GetString("tabset.AccessibleDescription");
            this.tabset.AccessibleName = resources.GetString("tabset.AccessibleName");
            this.tabset.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabset.Alignment")));
            this.tabset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabset.Anchor")));
            this.tabset.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabset.Appearance")));
            this.tabset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabset.BackgroundImage")));
            this.tabset.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.tabIntel,
                                                                                 this.tabAMD});
            this.tabset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabset.Dock")));
            this.tabset.Enabled = ((bool)(resources.GetObject("tabset.Enabled")));
            this.tabset.Font = ((System.Drawing.Font)(resources.GetObject("tabset.Font")));
            this.tabset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabset.ImeMode")));
            this.tabset.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabset.ItemSize")));
            this.tabset.Location = ((System.Drawing.Point)(resources.GetObject("tabset.Location")));
            this.tabset.Name = "tabset";
            this.tabset.Padding = ((System.Drawing.Point)(resources.GetObject("tabset.Padding")));
            this.tabset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabset.RightToLeft")));
            this.tabset.SelectedIndex = 0;
            this.tabset.ShowToolTips = ((bool)(resources.GetObject("tabset.ShowToolTips")));
            this.tabset.Size = ((System.Drawing.Size)(resources.GetObject("tabset.Size")));
            this.tabset.TabIndex = ((int)(resources.GetObject("tabset.TabIndex")));
            this.tabset.Text = resources.GetString("tabset.Text");
            this.tabset.Visible = ((bool)(resources.GetObject("tabset.Visible")));
            this.tabset.SelectedIndexChanged += new System.EventHandler(this.OnTabChanged);
            //
            // tabIntel
            //
            this.tabIntel.AccessibleDescription = resources.GetString("tabIntel.AccessibleDescription");
            this.tabIntel.AccessibleName = resources.GetString("tabIntel.AccessibleName");
            this.tabIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabIntel.Anchor")));
            this.tabIntel.AutoScroll = ((bool)(resources.GetObject("tabIntel.AutoScroll")));
            this.tabIntel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabIntel.AutoScrollMargin")));
            this.tabIntel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabIntel.AutoScrollMinSize")));
            this.tabIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabIntel.BackgroundImage")));
            this.tabIntel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                   this.static2Intel,
                                                                                   this.grpDefaultIntel,
                                                                                   this.listIntel,
                                                                                   this.static1Intel});
            this.tabIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabIntel.Dock")));
            this.tabIntel.Enabled = ((bool)(resources.GetObject("tabIntel.Enabled")));
            this.tabIntel.Font = ((System.Drawing.Font)(resources.GetObject("tabIntel.Font")));
            this.tabIntel.ImageIndex = ((int)(resources.GetObject("tabIntel.ImageIndex")));
            this.tabIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabIntel.ImeMode")));
            this.tabIntel.Location = ((System.Drawing.Point)(resources.GetObject("tabIntel.Location")));
            this.tabIntel.Name = "tabIntel";
            this.tabIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabIntel.RightToLeft")));
            this.tabIntel.Size = ((System.Drawing.Size)(resources.GetObject("tabIntel.Size")));
            this.tabIntel.TabIndex = ((int)(resources.GetObject("tabIntel.TabIndex")));
            this.tabIntel.Text = resources.GetString("tabIntel.Text");
            this.tabIntel.ToolTipText = resources.GetString("tabIntel.ToolTipText");
            this.tabIntel.Visible = ((bool)(resources.GetObject("tabIntel.Visible")));
            //
            // static2Intel
            //
            this.static2Intel.AccessibleDescription = resources.GetString("static2Intel.AccessibleDescription");
            this.static2Intel.AccessibleName = resources.GetString("static2Intel.AccessibleName");
            this.static2Intel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("static2Intel.Anchor")));
            this.static2Intel.AutoSize = ((bool)(resources.GetObject("static2Intel.AutoSize")));
            this.static2Intel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("static2Intel.Dock")));
            this.static2Intel.Enabled = ((bool)(resources.GetObject("static2Intel.Enabled")));
            this.static2Intel.Font = ((System.Drawing.Font)(resources.GetObject("static2Intel.Font")));
            this.static2Intel.Image = ((System.Drawing.Image)(resources.GetObject("static2Intel.Image")));
            this.static2Intel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static2Intel.ImageAlign")));
            this.static2Intel.ImageIndex = ((int)(resources.GetObject("static2Intel.ImageIndex")));
            this.static2Intel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("static2Intel.ImeMode")));
            this.static2Intel.Location = ((System.Drawing.Point)(resources.GetObject("static2Intel.Location")));
            this.static2Intel.Name = "static2Intel";
            this.static2Intel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("static2Intel.RightToLeft")));
            this.static2Intel.Size = ((System.Drawing.Size)(resources.GetObject("static2Intel.Size")));
            this.static2Intel.TabIndex = ((int)(resources.GetObject("static2Intel.TabIndex")));
            this.static2Intel.Text = resources.GetString("static2Intel.Text");
            this.static2Intel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static2Intel.TextAlign")));
            this.static2Intel.Visible = ((bool)(resources.GetObject("static2Intel.Visible")));
            //
            // grpDefaultIntel
            //
            this.grpDefaultIntel.AccessibleDescription = resources.GetString("grpDefaultIntel.AccessibleDescription");
            this.grpDefaultIntel.AccessibleName = resources.GetString("grpDefaultIntel.AccessibleName");
            this.grpDefaultIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpDefaultIntel.Anchor")));
            this.grpDefaultIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpDefaultIntel.BackgroundImage")));
            this.grpDefaultIntel.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                           this.staticResultsIntel,
                                                                                           this.txtResultsIntel,
                                                                                           this.staticDefaultIntel,
                                                                                           this.txtDefaultIntel,
                                                                                           this.btnResetRowIntel,
                                                                                           this.btnResetAllIntel});
            this.grpDefaultIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpDefaultIntel.Dock")));
            this.grpDefaultIntel.Enabled = ((bool)(resources.GetObject("grpDefaultIntel.Enabled")));
            this.grpDefaultIntel.Font = ((System.Drawing.Font)(resources.GetObject("grpDefaultIntel.Font")));
            this.grpDefaultIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpDefaultIntel.ImeMode")));
            this.grpDefaultIntel.Location = ((System.Drawing.Point)(resources.GetObject("grpDefaultIntel.Location")));
            this.grpDefaultIntel.Name = "grpDefaultIntel";
            this.grpDefaultIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpDefaultIntel.RightToLeft")));
            this.grpDefaultIntel.Size = ((System.Drawing.Size)(resources.GetObject("grpDefaultIntel.Size")));
            this.grpDefaultIntel.TabIndex = ((int)(resources.GetObject("grpDefaultIntel.TabIndex")));
            this.grpDefaultIntel.TabStop = false;
            this.grpDefaultIntel.Text = resources.GetString("grpDefaultIntel.Text");
            this.grpDefaultIntel.Visible = ((bool)(resources.GetObject("grpDefaultIntel.Visible")));
            //
            // staticResultsIntel
            //
            this.staticResultsIntel.AccessibleDescription = resources.GetString("staticResultsIntel.AccessibleDescription");
            this.staticResultsIntel.AccessibleName = resources.GetString("staticResultsIntel.AccessibleName");
            this.staticResultsIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticResultsIntel.Anchor")));
            this.staticResultsIntel.AutoSize = ((bool)(resources.GetObject("staticResultsIntel.AutoSize")));
            this.staticResultsIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticResultsIntel.Dock")));
            this.staticResultsIntel.Enabled = ((bool)(resources.GetObject("staticResultsIntel.Enabled")));
            this.staticResultsIntel.Font = ((System.Drawing.Font)(resources.GetObject("staticResultsIntel.Font")));
            this.staticResultsIntel.Image = ((System.Drawing.Image)(resources.GetObject("staticResultsIntel.Image")));
            this.staticResultsIntel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticResultsIntel.ImageAlign")));
            this.staticResultsIntel.ImageIndex = ((int)(resources.GetObject("staticResultsIntel.ImageIndex")));
            this.staticResultsIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticResultsIntel.ImeMode")));
            this.staticResultsIntel.Location = ((System.Drawing.Point)(resources.GetObject("staticResultsIntel.Location")));
            this.staticResultsIntel.Name = "staticResultsIntel";
            this.staticResultsIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticResultsIntel.RightToLeft")));
            this.staticResultsIntel.Size = ((System.Drawing.Size)(resources.GetObject("staticResultsIntel.Size")));
            this.staticResultsIntel.TabIndex = ((int)(resources.GetObject("staticResultsIntel.TabIndex")));
            this.staticResultsIntel.Text = resources.GetString("staticResultsIntel.Text");
            this.staticResultsIntel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticResultsIntel.TextAlign")));
            this.staticResultsIntel.Visible = ((bool)(resources.GetObject("staticResultsIntel.Visible")));
            //
            // txtResultsIntel
            //
            this.txtResultsIntel.AccessibleDescription = resources.GetString("txtResultsIntel.AccessibleDescription");
            this.txtResultsIntel.AccessibleName = resources.GetString("txtResultsIntel.AccessibleName");
            this.txtResultsIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtResultsIntel.Anchor")));
            this.txtResultsIntel.AutoSize = ((bool)(resources.GetObject("txtResultsIntel.AutoSize")));
            this.txtResultsIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtResultsIntel.BackgroundImage")));
            this.txtResultsIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtResultsIntel.Dock")));
            this.txtResultsIntel.Enabled = ((bool)(resources.GetObject("txtResultsIntel.Enabled")));
            this.txtResultsIntel.Font = ((System.Drawing.Font)(resources.GetObject("txtResultsIntel.Font")));
            this.txtResultsIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtResultsIntel.ImeMode")));
            this.txtResultsIntel.Location = ((System.Drawing.Point)(resources.GetObject("txtResultsIntel.Location")));
            this.txtResultsIntel.MaxLength = ((int)(resources.GetObject("txtResultsIntel.MaxLength")));
            this.txtResultsIntel.Multiline = ((bool)(resources.GetObject("txtResultsIntel.Multiline")));
            this.txtResultsIntel.Name = "txtResultsIntel";
            this.txtResultsIntel.PasswordChar = ((char)(resources.GetObject("txtResultsIntel.PasswordChar")));
            this.txtResultsIntel.ReadOnly = true;
            this.txtResultsIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtResultsIntel.RightToLeft")));
            this.txtResultsIntel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtResultsIntel.ScrollBars")));
            this.txtResultsIntel.Size = ((System.Drawing.Size)(resources.GetObject("txtResultsIntel.Size")));
            this.txtResultsIntel.TabIndex = ((int)(resources.GetObject("txtResultsIntel.TabIndex")));
            this.txtResultsIntel.Text = resources.GetString("txtResultsIntel.Text");
            this.txtResultsIntel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtResultsIntel.TextAlign")));
            this.txtResultsIntel.Visible = ((bool)(resources.GetObject("txtResultsIntel.Visible")));
            this.txtResultsIntel.WordWrap = ((bool)(resources.GetObject("txtResultsIntel.WordWrap")));
            //
            // staticDefaultIntel
            //
            this.staticDefaultIntel.AccessibleDescription = resources.GetString("staticDefaultIntel.AccessibleDescription");
            this.staticDefaultIntel.AccessibleName = resources.GetString("staticDefaultIntel.AccessibleName");
            this.staticDefaultIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticDefaultIntel.Anchor")));
            this.staticDefaultIntel.AutoSize = ((bool)(resources.GetObject("staticDefaultIntel.AutoSize")));
            this.staticDefaultIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticDefaultIntel.Dock")));
            this.staticDefaultIntel.Enabled = ((bool)(resources.GetObject("staticDefaultIntel.Enabled")));
            this.staticDefaultIntel.Font = ((System.Drawing.Font)(resources.GetObject("staticDefaultIntel.Font")));
            this.staticDefaultIntel.Image = ((System.Drawing.Image)(resources.GetObject("staticDefaultIntel.Image")));
            this.staticDefaultIntel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultIntel.ImageAlign")));
            this.staticDefaultIntel.ImageIndex = ((int)(resources.GetObject("staticDefaultIntel.ImageIndex")));
            this.staticDefaultIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticDefaultIntel.ImeMode")));
            this.staticDefaultIntel.Location = ((System.Drawing.Point)(resources.GetObject("staticDefaultIntel.Location")));
            this.staticDefaultIntel.Name = "staticDefaultIntel";
            this.staticDefaultIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticDefaultIntel.RightToLeft")));
            this.staticDefaultIntel.Size = ((System.Drawing.Size)(resources.GetObject("staticDefaultIntel.Size")));
            this.staticDefaultIntel.TabIndex = ((int)(resources.GetObject("staticDefaultIntel.TabIndex")));
            this.staticDefaultIntel.Text = resources.GetString("staticDefaultIntel.Text");
            this.staticDefaultIntel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultIntel.TextAlign")));
            this.staticDefaultIntel.Visible = ((bool)(resources.GetObject("staticDefaultIntel.Visible")));
            //
            // txtDefaultIntel
            //
            this.txtDefaultIntel.AccessibleDescription = resources.GetString("txtDefaultIntel.AccessibleDescription");
            this.txtDefaultIntel.AccessibleName = resources.GetString("txtDefaultIntel.AccessibleName");
            this.txtDefaultIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDefaultIntel.Anchor")));
            this.txtDefaultIntel.AutoSize = ((bool)(resources.GetObject("txtDefaultIntel.AutoSize")));
            this.txtDefaultIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDefaultIntel.BackgroundImage")));
            this.txtDefaultIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDefaultIntel.Dock")));
            this.txtDefaultIntel.Enabled = ((bool)(resources.GetObject("txtDefaultIntel.Enabled")));
            this.txtDefaultIntel.Font = ((System.Drawing.Font)(resources.GetObject("txtDefaultIntel.Font")));
            this.txtDefaultIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDefaultIntel.ImeMode")));
            this.txtDefaultIntel.Location = ((System.Drawing.Point)(resources.GetObject("txtDefaultIntel.Location")));
            this.txtDefaultIntel.MaxLength = ((int)(resources.GetObject("txtDefaultIntel.MaxLength")));
            this.txtDefaultIntel.Multiline = ((bool)(resources.GetObject("txtDefaultIntel.Multiline")));
            this.txtDefaultIntel.Name = "txtDefaultIntel";
            this.txtDefaultIntel.PasswordChar = ((char)(resources.GetObject("txtDefaultIntel.PasswordChar")));
            this.txtDefaultIntel.ReadOnly = true;
            this.txtDefaultIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDefaultIntel.RightToLeft")));
            this.txtDefaultIntel.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDefaultIntel.ScrollBars")));
            this.txtDefaultIntel.Size = ((System.Drawing.Size)(resources.GetObject("txtDefaultIntel.Size")));
            this.txtDefaultIntel.TabIndex = ((int)(resources.GetObject("txtDefaultIntel.TabIndex")));
            this.txtDefaultIntel.Text = resources.GetString("txtDefaultIntel.Text");
            this.txtDefaultIntel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDefaultIntel.TextAlign")));
            this.txtDefaultIntel.Visible = ((bool)(resources.GetObject("txtDefaultIntel.Visible")));
            this.txtDefaultIntel.WordWrap = ((bool)(resources.GetObject("txtDefaultIntel.WordWrap")));
            //
            // btnResetRowIntel
            //
            this.btnResetRowIntel.AccessibleDescription = resources.GetString("btnResetRowIntel.AccessibleDescription");
            this.btnResetRowIntel.AccessibleName = resources.GetString("btnResetRowIntel.AccessibleName");
            this.btnResetRowIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnResetRowIntel.Anchor")));
            this.btnResetRowIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnResetRowIntel.BackgroundImage")));
            this.btnResetRowIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnResetRowIntel.Dock")));
            this.btnResetRowIntel.Enabled = ((bool)(resources.GetObject("btnResetRowIntel.Enabled")));
            this.btnResetRowIntel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnResetRowIntel.FlatStyle")));
            this.btnResetRowIntel.Font = ((System.Drawing.Font)(resources.GetObject("btnResetRowIntel.Font")));
            this.btnResetRowIntel.Image = ((System.Drawing.Image)(resources.GetObject("btnResetRowIntel.Image")));
            this.btnResetRowIntel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetRowIntel.ImageAlign")));
            this.btnResetRowIntel.ImageIndex = ((int)(resources.GetObject("btnResetRowIntel.ImageIndex")));
            this.btnResetRowIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnResetRowIntel.ImeMode")));
            this.btnResetRowIntel.Location = ((System.Drawing.Point)(resources.GetObject("btnResetRowIntel.Location")));
            this.btnResetRowIntel.Name = "btnResetRowIntel";
            this.btnResetRowIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnResetRowIntel.RightToLeft")));
            this.btnResetRowIntel.Size = ((System.Drawing.Size)(resources.GetObject("btnResetRowIntel.Size")));
            this.btnResetRowIntel.TabIndex = ((int)(resources.GetObject("btnResetRowIntel.TabIndex")));
            this.btnResetRowIntel.Text = resources.GetString("btnResetRowIntel.Text");
            this.btnResetRowIntel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetRowIntel.TextAlign")));
            this.btnResetRowIntel.Visible = ((bool)(resources.GetObject("btnResetRowIntel.Visible")));
            this.btnResetRowIntel.Click += new System.EventHandler(this.OnResetRow);
            //
            // btnResetAllIntel
            //
            this.btnResetAllIntel.AccessibleDescription = resources.GetString("btnResetAllIntel.AccessibleDescription");
            this.btnResetAllIntel.AccessibleName = resources.GetString("btnResetAllIntel.AccessibleName");
            this.btnResetAllIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnResetAllIntel.Anchor")));
            this.btnResetAllIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnResetAllIntel.BackgroundImage")));
            this.btnResetAllIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnResetAllIntel.Dock")));
            this.btnResetAllIntel.Enabled = ((bool)(resources.GetObject("btnResetAllIntel.Enabled")));
            this.btnResetAllIntel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnResetAllIntel.FlatStyle")));
            this.btnResetAllIntel.Font = ((System.Drawing.Font)(resources.GetObject("btnResetAllIntel.Font")));
            this.btnResetAllIntel.Image = ((System.Drawing.Image)(resources.GetObject("btnResetAllIntel.Image")));
            this.btnResetAllIntel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetAllIntel.ImageAlign")));
            this.btnResetAllIntel.ImageIndex = ((int)(resources.GetObject("btnResetAllIntel.ImageIndex")));
            this.btnResetAllIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnResetAllIntel.ImeMode")));
            this.btnResetAllIntel.Location = ((System.Drawing.Point)(resources.GetObject("btnResetAllIntel.Location")));
            this.btnResetAllIntel.Name = "btnResetAllIntel";
            this.btnResetAllIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnResetAllIntel.RightToLeft")));
            this.btnResetAllIntel.Size = ((System.Drawing.Size)(resources.GetObject("btnResetAllIntel.Size")));
            this.btnResetAllIntel.TabIndex = ((int)(resources.GetObject("btnResetAllIntel.TabIndex")));
            this.btnResetAllIntel.Text = resources.GetString("btnResetAllIntel.Text");
            this.btnResetAllIntel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetAllIntel.TextAlign")));
            this.btnResetAllIntel.Visible = ((bool)(resources.GetObject("btnResetAllIntel.Visible")));
            this.btnResetAllIntel.Click += new System.EventHandler(this.OnResetAll);
            //
            // listIntel
            //
            this.listIntel.AccessibleDescription = resources.GetString("listIntel.AccessibleDescription");
            this.listIntel.AccessibleName = resources.GetString("listIntel.AccessibleName");
            this.listIntel.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listIntel.Alignment")));
            this.listIntel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listIntel.Anchor")));
            this.listIntel.AntiAliasedText = false;
            this.listIntel.AutoArrange = false;
            this.listIntel.AutoResizeVertical = false;
            this.listIntel.AutoSize = false;
            this.listIntel.BackColor = System.Drawing.Color.White;
            this.listIntel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listIntel.BackgroundImage")));
            this.listIntel.CacheFilteredItems = false;
            this.listIntel.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listIntel.CenterDraw = true;
            this.listIntel.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                        this.colRegisterIntel,
                                                                                        this.colValueIntel});
            this.listIntel.ColumnsEx.Add(this.colRegisterIntel);
            this.listIntel.ColumnsEx.Add(this.colValueIntel);
            this.listIntel.ContextMenu = this.mMenuRegister;
            this.listIntel.DefaultFilterColumns = null;
            this.listIntel.DefaultShowFiltering = false;
            this.listIntel.DesignProp = true;
            this.listIntel.DisplayMessage = "";
            this.listIntel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listIntel.Dock")));
            this.listIntel.DoubleBuffer = true;
            this.listIntel.DrawGrid = true;
            this.listIntel.EnableContextMenu = true;
            this.listIntel.Enabled = ((bool)(resources.GetObject("listIntel.Enabled")));
            this.listIntel.EnableDelete = false;
            this.listIntel.EnableDrag = false;
            this.listIntel.EnableRename = false;
            this.listIntel.EnableSetRedraw = true;
            this.listIntel.EnableSubitemSelection = true;
            this.listIntel.EndDrag = false;
            this.listIntel.EndTrack = false;
            this.listIntel.EscapeEdit = false;
            this.listIntel.Font = ((System.Drawing.Font)(resources.GetObject("listIntel.Font")));
            this.listIntel.FullRowSelect = true;
            this.listIntel.GridLines = true;
            this.listIntel.HeaderColumnsWidthProp = "";
            this.listIntel.HeaderControlHeight = 17;
            this.listIntel.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Standard;
            this.listIntel.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listIntel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listIntel.ImeMode")));
            this.listIntel.InsertItems = false;
            this.listIntel.IntegralHeight = false;
            this.listIntel.ItemHeight = 17;
            this.listIntel.LabelWrap = ((bool)(resources.GetObject("listIntel.LabelWrap")));
            this.listIntel.Loading = false;
            this.listIntel.Location = ((System.Drawing.Point)(resources.GetObject("listIntel.Location")));
            this.listIntel.MaxLengthInlineEditing = 80;
            this.listIntel.MultiSelect = false;
            this.listIntel.Name = "listIntel";
            this.listIntel.OwnerDraw = false;
            this.listIntel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listIntel.RightToLeft")));
            this.listIntel.SavePropWhenDestroyed = false;
            this.listIntel.SavePropWhenModified = true;
            this.listIntel.Size = ((System.Drawing.Size)(resources.GetObject("listIntel.Size")));
            this.listIntel.SortedColumnProp = "";
            this.listIntel.SubitemSelectionIndex = -1;
            this.listIntel.TabIndex = ((int)(resources.GetObject("listIntel.TabIndex")));
            this.listIntel.Text = resources.GetString("listIntel.Text");
            this.listIntel.UseHeaderFont = false;
            this.listIntel.View = System.Windows.Forms.View.Details;
            this.listIntel.Visible = ((bool)(resources.GetObject("listIntel.Visible")));
            this.listIntel.ValidateEditValue += new EvteTo.CustomControls.ListViewEditEventHandler(this.OnListValidateEdit);
            this.listIntel.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChange);
            this.listIntel.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListMouseUp);
            //
            // colRegisterIntel
            //
            this.colRegisterIntel.AllowDuplicateText = true;
            this.colRegisterIntel.AntiAliasedText = false;
            this.colRegisterIntel.CanDrag = false;
            this.colRegisterIntel.CanEdit = false;
            this.colRegisterIntel.CanResize = true;
            this.colRegisterIntel.CanSort = false;
            this.colRegisterIntel.ColumnImage = null;
            this.colRegisterIntel.ColumnImageCount = 1;
            this.colRegisterIntel.ColumnImageCountEx = 1;
            this.colRegisterIntel.ColumnImageEx = null;
            this.colRegisterIntel.ColumnStyle = EvteTo.CustomControls.ColumnStyle.LinkText;
            this.colRegisterIntel.Custom = false;
            this.colRegisterIntel.Disabled = true;
            this.colRegisterIntel.HeaderImage = null;
            this.colRegisterIntel.Hidden = false;
            this.colRegisterIntel.ImageOffset = 4;
            this.colRegisterIntel.IntegralHeight = false;
            this.colRegisterIntel.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
            this.colRegisterIntel.LinkColor = System.Drawing.Color.Blue;
            this.colRegisterIntel.LinkLabel = false;
            this.colRegisterIntel.SortOrder = System.Windows.Forms.SortOrder.None;
            this.colRegisterIntel.Tag = null;
            this.colRegisterIntel.Text = resources.GetString("colRegisterIntel.Text");
            this.colRegisterIntel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colRegisterIntel.TextAlign")));
            this.colRegisterIntel.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
            this.colRegisterIntel.TransparentColor = System.Drawing.Color.Empty;
            this.colRegisterIntel.ValidateValue = false;
            this.colRegisterIntel.Width = ((int)(resources.GetObject("colRegisterIntel.Width")));
            this.colRegisterIntel.WidthEx = 60;
            //
            // colValueIntel
            //
            this.colValueIntel.AllowDuplicateText = true;
            this.colValueIntel.AntiAliasedText = false;
            this.colValueIntel.CanDrag = false;
            this.colValueIntel.CanEdit = true;
            this.colValueIntel.CanResize = true;
            this.colValueIntel.CanSort = false;
            this.colValueIntel.ColumnImage = null;
            this.colValueIntel.ColumnImageCount = 1;
            this.colValueIntel.ColumnImageCountEx = 1;
            this.colValueIntel.ColumnImageEx = null;
            this.colValueIntel.ColumnStyle = EvteTo.CustomControls.ColumnStyle.LinkText;
            this.colValueIntel.Custom = false;
            this.colValueIntel.Disabled = false;
            this.colValueIntel.HeaderImage = null;
            this.colValueIntel.Hidden = false;
            this.colValueIntel.ImageOffset = 4;
            this.colValueIntel.IntegralHeight = false;
            this.colValueIntel.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
            this.colValueIntel.LinkColor = System.Drawing.Color.Blue;
            this.colValueIntel.LinkLabel = false;
            this.colValueIntel.SortOrder = System.Windows.Forms.SortOrder.None;
            this.colValueIntel.Tag = null;
            this.colValueIntel.Text = resources.GetString("colValueIntel.Text");
            this.colValueIntel.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colValueIntel.TextAlign")));
            this.colValueIntel.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
            this.colValueIntel.TransparentColor = System.Drawing.Color.Empty;
            this.colValueIntel.ValidateValue = true;
            this.colValueIntel.Width = ((int)(resources.GetObject("colValueIntel.Width")));
            this.colValueIntel.WidthEx = 486;
            //
            // mMenuRegister
            //
            this.mMenuRegister.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                                          this.mMiEdit,
                                                                                          this.mMiReset,
                                                                                          this.menuItem3,
                                                                                          this.mMiLegend});
            this.mMenuRegister.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mMenuRegister.RightToLeft")));
            //
            // mMiEdit
            //
            this.mMiEdit.Enabled = ((bool)(resources.GetObject("mMiEdit.Enabled")));
            this.mMiEdit.Index = 0;
            this.mMiEdit.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mMiEdit.Shortcut")));
            this.mMiEdit.ShowShortcut = ((bool)(resources.GetObject("mMiEdit.ShowShortcut")));
            this.mMiEdit.Text = resources.GetString("mMiEdit.Text");
            this.mMiEdit.Visible = ((bool)(resources.GetObject("mMiEdit.Visible")));
            this.mMiEdit.Click += new System.EventHandler(this.OnEditCommand);
            //
            // mMiReset
            //
            this.mMiReset.Enabled = ((bool)(resources.GetObject("mMiReset.Enabled")));
            this.mMiReset.Index = 1;
            this.mMiReset.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mMiReset.Shortcut")));
            this.mMiReset.ShowShortcut = ((bool)(resources.GetObject("mMiReset.ShowShortcut")));
            this.mMiReset.Text = resources.GetString("mMiReset.Text");
            this.mMiReset.Visible = ((bool)(resources.GetObject("mMiReset.Visible")));
            this.mMiReset.Click += new System.EventHandler(this.OnResetCommand);
            //
            // menuItem3
            //
            this.menuItem3.Enabled = ((bool)(resources.GetObject("menuItem3.Enabled")));
            this.menuItem3.Index = 2;
            this.menuItem3.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem3.Shortcut")));
            this.menuItem3.ShowShortcut = ((bool)(resources.GetObject("menuItem3.ShowShortcut")));
            this.menuItem3.Text = resources.GetString("menuItem3.Text");
            this.menuItem3.Visible = ((bool)(resources.GetObject("menuItem3.Visible")));
            //
            // mMiLegend
            //
            this.mMiLegend.Enabled = ((bool)(resources.GetObject("mMiLegend.Enabled")));
            this.mMiLegend.Index = 3;
            this.mMiLegend.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("mMiLegend.Shortcut")));
            this.mMiLegend.ShowShortcut = ((bool)(resources.GetObject("mMiLegend.ShowShortcut")));
            this.mMiLegend.Text = resources.GetString("mMiLegend.Text");
            this.mMiLegend.Visible = ((bool)(resources.GetObject("mMiLegend.Visible")));
            this.mMiLegend.Click += new System.EventHandler(this.OnLegend);
            //
            // static1Intel
            //
            this.static1Intel.AccessibleDescription = resources.GetString("static1Intel.AccessibleDescription");
            this.static1Intel.AccessibleName = resources.GetString("static1Intel.AccessibleName");
            this.static1Intel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("static1Intel.Anchor")));
            this.static1Intel.AutoSize = ((bool)(resources.GetObject("static1Intel.AutoSize")));
            this.static1Intel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("static1Intel.Dock")));
            this.static1Intel.Enabled = ((bool)(resources.GetObject("static1Intel.Enabled")));
            this.static1Intel.Font = ((System.Drawing.Font)(resources.GetObject("static1Intel.Font")));
            this.static1Intel.Image = ((System.Drawing.Image)(resources.GetObject("static1Intel.Image")));
            this.static1Intel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static1Intel.ImageAlign")));
            this.static1Intel.ImageIndex = ((int)(resources.GetObject("static1Intel.ImageIndex")));
            this.static1Intel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("static1Intel.ImeMode")));
            this.static1Intel.Location = ((System.Drawing.Point)(resources.GetObject("static1Intel.Location")));
            this.static1Intel.Name = "static1Intel";
            this.static1Intel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("static1Intel.RightToLeft")));
            this.static1Intel.Size = ((System.Drawing.Size)(resources.GetObject("static1Intel.Size")));
            this.static1Intel.TabIndex = ((int)(resources.GetObject("static1Intel.TabIndex")));
            this.static1Intel.Text = resources.GetString("static1Intel.Text");
            this.static1Intel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static1Intel.TextAlign")));
            this.static1Intel.Visible = ((bool)(resources.GetObject("static1Intel.Visible")));
            //
            // tabAMD
            //
            this.tabAMD.AccessibleDescription = resources.GetString("tabAMD.AccessibleDescription");
            this.tabAMD.AccessibleName = resources.GetString("tabAMD.AccessibleName");
            this.tabAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabAMD.Anchor")));
            this.tabAMD.AutoScroll = ((bool)(resources.GetObject("tabAMD.AutoScroll")));
            this.tabAMD.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabAMD.AutoScrollMargin")));
            this.tabAMD.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabAMD.AutoScrollMinSize")));
            this.tabAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabAMD.BackgroundImage")));
            this.tabAMD.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                 this.static2AMD,
                                                                                 this.grpDefaultAMD,
                                                                                 this.listAMD,
                                                                                 this.static1AMD});
            this.tabAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabAMD.Dock")));
            this.tabAMD.Enabled = ((bool)(resources.GetObject("tabAMD.Enabled")));
            this.tabAMD.Font = ((System.Drawing.Font)(resources.GetObject("tabAMD.Font")));
            this.tabAMD.ImageIndex = ((int)(resources.GetObject("tabAMD.ImageIndex")));
            this.tabAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabAMD.ImeMode")));
            this.tabAMD.Location = ((System.Drawing.Point)(resources.GetObject("tabAMD.Location")));
            this.tabAMD.Name = "tabAMD";
            this.tabAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabAMD.RightToLeft")));
            this.tabAMD.Size = ((System.Drawing.Size)(resources.GetObject("tabAMD.Size")));
            this.tabAMD.TabIndex = ((int)(resources.GetObject("tabAMD.TabIndex")));
            this.tabAMD.Text = resources.GetString("tabAMD.Text");
            this.tabAMD.ToolTipText = resources.GetString("tabAMD.ToolTipText");
            this.tabAMD.Visible = ((bool)(resources.GetObject("tabAMD.Visible")));
            //
            // static2AMD
            //
            this.static2AMD.AccessibleDescription = resources.GetString("static2AMD.AccessibleDescription");
            this.static2AMD.AccessibleName = resources.GetString("static2AMD.AccessibleName");
            this.static2AMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("static2AMD.Anchor")));
            this.static2AMD.AutoSize = ((bool)(resources.GetObject("static2AMD.AutoSize")));
            this.static2AMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("static2AMD.Dock")));
            this.static2AMD.Enabled = ((bool)(resources.GetObject("static2AMD.Enabled")));
            this.static2AMD.Font = ((System.Drawing.Font)(resources.GetObject("static2AMD.Font")));
            this.static2AMD.Image = ((System.Drawing.Image)(resources.GetObject("static2AMD.Image")));
            this.static2AMD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static2AMD.ImageAlign")));
            this.static2AMD.ImageIndex = ((int)(resources.GetObject("static2AMD.ImageIndex")));
            this.static2AMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("static2AMD.ImeMode")));
            this.static2AMD.Location = ((System.Drawing.Point)(resources.GetObject("static2AMD.Location")));
            this.static2AMD.Name = "static2AMD";
            this.static2AMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("static2AMD.RightToLeft")));
            this.static2AMD.Size = ((System.Drawing.Size)(resources.GetObject("static2AMD.Size")));
            this.static2AMD.TabIndex = ((int)(resources.GetObject("static2AMD.TabIndex")));
            this.static2AMD.Text = resources.GetString("static2AMD.Text");
            this.static2AMD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static2AMD.TextAlign")));
            this.static2AMD.Visible = ((bool)(resources.GetObject("static2AMD.Visible")));
            //
            // grpDefaultAMD
            //
            this.grpDefaultAMD.AccessibleDescription = resources.GetString("grpDefaultAMD.AccessibleDescription");
            this.grpDefaultAMD.AccessibleName = resources.GetString("grpDefaultAMD.AccessibleName");
            this.grpDefaultAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grpDefaultAMD.Anchor")));
            this.grpDefaultAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grpDefaultAMD.BackgroundImage")));
            this.grpDefaultAMD.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                                        this.staticResultsAMD,
                                                                                        this.txtResultsAMD,
                                                                                        this.staticDefaultAMD,
                                                                                        this.txtDefaultAMD,
                                                                                        this.btnResetRowAMD,
                                                                                        this.btnResetAllAMD});
            this.grpDefaultAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("grpDefaultAMD.Dock")));
            this.grpDefaultAMD.Enabled = ((bool)(resources.GetObject("grpDefaultAMD.Enabled")));
            this.grpDefaultAMD.Font = ((System.Drawing.Font)(resources.GetObject("grpDefaultAMD.Font")));
            this.grpDefaultAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grpDefaultAMD.ImeMode")));
            this.grpDefaultAMD.Location = ((System.Drawing.Point)(resources.GetObject("grpDefaultAMD.Location")));
            this.grpDefaultAMD.Name = "grpDefaultAMD";
            this.grpDefaultAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("grpDefaultAMD.RightToLeft")));
            this.grpDefaultAMD.Size = ((System.Drawing.Size)(resources.GetObject("grpDefaultAMD.Size")));
            this.grpDefaultAMD.TabIndex = ((int)(resources.GetObject("grpDefaultAMD.TabIndex")));
            this.grpDefaultAMD.TabStop = false;
            this.grpDefaultAMD.Text = resources.GetString("grpDefaultAMD.Text");
            this.grpDefaultAMD.Visible = ((bool)(resources.GetObject("grpDefaultAMD.Visible")));
            //
            // staticResultsAMD
            //
            this.staticResultsAMD.AccessibleDescription = resources.GetString("staticResultsAMD.AccessibleDescription");
            this.staticResultsAMD.AccessibleName = resources.GetString("staticResultsAMD.AccessibleName");
            this.staticResultsAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticResultsAMD.Anchor")));
            this.staticResultsAMD.AutoSize = ((bool)(resources.GetObject("staticResultsAMD.AutoSize")));
            this.staticResultsAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticResultsAMD.Dock")));
            this.staticResultsAMD.Enabled = ((bool)(resources.GetObject("staticResultsAMD.Enabled")));
            this.staticResultsAMD.Font = ((System.Drawing.Font)(resources.GetObject("staticResultsAMD.Font")));
            this.staticResultsAMD.Image = ((System.Drawing.Image)(resources.GetObject("staticResultsAMD.Image")));
            this.staticResultsAMD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticResultsAMD.ImageAlign")));
            this.staticResultsAMD.ImageIndex = ((int)(resources.GetObject("staticResultsAMD.ImageIndex")));
            this.staticResultsAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticResultsAMD.ImeMode")));
            this.staticResultsAMD.Location = ((System.Drawing.Point)(resources.GetObject("staticResultsAMD.Location")));
            this.staticResultsAMD.Name = "staticResultsAMD";
            this.staticResultsAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticResultsAMD.RightToLeft")));
            this.staticResultsAMD.Size = ((System.Drawing.Size)(resources.GetObject("staticResultsAMD.Size")));
            this.staticResultsAMD.TabIndex = ((int)(resources.GetObject("staticResultsAMD.TabIndex")));
            this.staticResultsAMD.Text = resources.GetString("staticResultsAMD.Text");
            this.staticResultsAMD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticResultsAMD.TextAlign")));
            this.staticResultsAMD.Visible = ((bool)(resources.GetObject("staticResultsAMD.Visible")));
            //
            // txtResultsAMD
            //
            this.txtResultsAMD.AccessibleDescription = resources.GetString("txtResultsAMD.AccessibleDescription");
            this.txtResultsAMD.AccessibleName = resources.GetString("txtResultsAMD.AccessibleName");
            this.txtResultsAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtResultsAMD.Anchor")));
            this.txtResultsAMD.AutoSize = ((bool)(resources.GetObject("txtResultsAMD.AutoSize")));
            this.txtResultsAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtResultsAMD.BackgroundImage")));
            this.txtResultsAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtResultsAMD.Dock")));
            this.txtResultsAMD.Enabled = ((bool)(resources.GetObject("txtResultsAMD.Enabled")));
            this.txtResultsAMD.Font = ((System.Drawing.Font)(resources.GetObject("txtResultsAMD.Font")));
            this.txtResultsAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtResultsAMD.ImeMode")));
            this.txtResultsAMD.Location = ((System.Drawing.Point)(resources.GetObject("txtResultsAMD.Location")));
            this.txtResultsAMD.MaxLength = ((int)(resources.GetObject("txtResultsAMD.MaxLength")));
            this.txtResultsAMD.Multiline = ((bool)(resources.GetObject("txtResultsAMD.Multiline")));
            this.txtResultsAMD.Name = "txtResultsAMD";
            this.txtResultsAMD.PasswordChar = ((char)(resources.GetObject("txtResultsAMD.PasswordChar")));
            this.txtResultsAMD.ReadOnly = true;
            this.txtResultsAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtResultsAMD.RightToLeft")));
            this.txtResultsAMD.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtResultsAMD.ScrollBars")));
            this.txtResultsAMD.Size = ((System.Drawing.Size)(resources.GetObject("txtResultsAMD.Size")));
            this.txtResultsAMD.TabIndex = ((int)(resources.GetObject("txtResultsAMD.TabIndex")));
            this.txtResultsAMD.Text = resources.GetString("txtResultsAMD.Text");
            this.txtResultsAMD.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtResultsAMD.TextAlign")));
            this.txtResultsAMD.Visible = ((bool)(resources.GetObject("txtResultsAMD.Visible")));
            this.txtResultsAMD.WordWrap = ((bool)(resources.GetObject("txtResultsAMD.WordWrap")));
            //
            // staticDefaultAMD
            //
            this.staticDefaultAMD.AccessibleDescription = resources.GetString("staticDefaultAMD.AccessibleDescription");
            this.staticDefaultAMD.AccessibleName = resources.GetString("staticDefaultAMD.AccessibleName");
            this.staticDefaultAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("staticDefaultAMD.Anchor")));
            this.staticDefaultAMD.AutoSize = ((bool)(resources.GetObject("staticDefaultAMD.AutoSize")));
            this.staticDefaultAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("staticDefaultAMD.Dock")));
            this.staticDefaultAMD.Enabled = ((bool)(resources.GetObject("staticDefaultAMD.Enabled")));
            this.staticDefaultAMD.Font = ((System.Drawing.Font)(resources.GetObject("staticDefaultAMD.Font")));
            this.staticDefaultAMD.Image = ((System.Drawing.Image)(resources.GetObject("staticDefaultAMD.Image")));
            this.staticDefaultAMD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultAMD.ImageAlign")));
            this.staticDefaultAMD.ImageIndex = ((int)(resources.GetObject("staticDefaultAMD.ImageIndex")));
            this.staticDefaultAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("staticDefaultAMD.ImeMode")));
            this.staticDefaultAMD.Location = ((System.Drawing.Point)(resources.GetObject("staticDefaultAMD.Location")));
            this.staticDefaultAMD.Name = "staticDefaultAMD";
            this.staticDefaultAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("staticDefaultAMD.RightToLeft")));
            this.staticDefaultAMD.Size = ((System.Drawing.Size)(resources.GetObject("staticDefaultAMD.Size")));
            this.staticDefaultAMD.TabIndex = ((int)(resources.GetObject("staticDefaultAMD.TabIndex")));
            this.staticDefaultAMD.Text = resources.GetString("staticDefaultAMD.Text");
            this.staticDefaultAMD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("staticDefaultAMD.TextAlign")));
            this.staticDefaultAMD.Visible = ((bool)(resources.GetObject("staticDefaultAMD.Visible")));
            //
            // txtDefaultAMD
            //
            this.txtDefaultAMD.AccessibleDescription = resources.GetString("txtDefaultAMD.AccessibleDescription");
            this.txtDefaultAMD.AccessibleName = resources.GetString("txtDefaultAMD.AccessibleName");
            this.txtDefaultAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txtDefaultAMD.Anchor")));
            this.txtDefaultAMD.AutoSize = ((bool)(resources.GetObject("txtDefaultAMD.AutoSize")));
            this.txtDefaultAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txtDefaultAMD.BackgroundImage")));
            this.txtDefaultAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txtDefaultAMD.Dock")));
            this.txtDefaultAMD.Enabled = ((bool)(resources.GetObject("txtDefaultAMD.Enabled")));
            this.txtDefaultAMD.Font = ((System.Drawing.Font)(resources.GetObject("txtDefaultAMD.Font")));
            this.txtDefaultAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txtDefaultAMD.ImeMode")));
            this.txtDefaultAMD.Location = ((System.Drawing.Point)(resources.GetObject("txtDefaultAMD.Location")));
            this.txtDefaultAMD.MaxLength = ((int)(resources.GetObject("txtDefaultAMD.MaxLength")));
            this.txtDefaultAMD.Multiline = ((bool)(resources.GetObject("txtDefaultAMD.Multiline")));
            this.txtDefaultAMD.Name = "txtDefaultAMD";
            this.txtDefaultAMD.PasswordChar = ((char)(resources.GetObject("txtDefaultAMD.PasswordChar")));
            this.txtDefaultAMD.ReadOnly = true;
            this.txtDefaultAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txtDefaultAMD.RightToLeft")));
            this.txtDefaultAMD.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txtDefaultAMD.ScrollBars")));
            this.txtDefaultAMD.Size = ((System.Drawing.Size)(resources.GetObject("txtDefaultAMD.Size")));
            this.txtDefaultAMD.TabIndex = ((int)(resources.GetObject("txtDefaultAMD.TabIndex")));
            this.txtDefaultAMD.Text = resources.GetString("txtDefaultAMD.Text");
            this.txtDefaultAMD.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txtDefaultAMD.TextAlign")));
            this.txtDefaultAMD.Visible = ((bool)(resources.GetObject("txtDefaultAMD.Visible")));
            this.txtDefaultAMD.WordWrap = ((bool)(resources.GetObject("txtDefaultAMD.WordWrap")));
            //
            // btnResetRowAMD
            //
            this.btnResetRowAMD.AccessibleDescription = resources.GetString("btnResetRowAMD.AccessibleDescription");
            this.btnResetRowAMD.AccessibleName = resources.GetString("btnResetRowAMD.AccessibleName");
            this.btnResetRowAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnResetRowAMD.Anchor")));
            this.btnResetRowAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnResetRowAMD.BackgroundImage")));
            this.btnResetRowAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnResetRowAMD.Dock")));
            this.btnResetRowAMD.Enabled = ((bool)(resources.GetObject("btnResetRowAMD.Enabled")));
            this.btnResetRowAMD.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnResetRowAMD.FlatStyle")));
            this.btnResetRowAMD.Font = ((System.Drawing.Font)(resources.GetObject("btnResetRowAMD.Font")));
            this.btnResetRowAMD.Image = ((System.Drawing.Image)(resources.GetObject("btnResetRowAMD.Image")));
            this.btnResetRowAMD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetRowAMD.ImageAlign")));
            this.btnResetRowAMD.ImageIndex = ((int)(resources.GetObject("btnResetRowAMD.ImageIndex")));
            this.btnResetRowAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnResetRowAMD.ImeMode")));
            this.btnResetRowAMD.Location = ((System.Drawing.Point)(resources.GetObject("btnResetRowAMD.Location")));
            this.btnResetRowAMD.Name = "btnResetRowAMD";
            this.btnResetRowAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnResetRowAMD.RightToLeft")));
            this.btnResetRowAMD.Size = ((System.Drawing.Size)(resources.GetObject("btnResetRowAMD.Size")));
            this.btnResetRowAMD.TabIndex = ((int)(resources.GetObject("btnResetRowAMD.TabIndex")));
            this.btnResetRowAMD.Text = resources.GetString("btnResetRowAMD.Text");
            this.btnResetRowAMD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetRowAMD.TextAlign")));
            this.btnResetRowAMD.Visible = ((bool)(resources.GetObject("btnResetRowAMD.Visible")));
            this.btnResetRowAMD.Click += new System.EventHandler(this.OnResetRow);
            //
            // btnResetAllAMD
            //
            this.btnResetAllAMD.AccessibleDescription = resources.GetString("btnResetAllAMD.AccessibleDescription");
            this.btnResetAllAMD.AccessibleName = resources.GetString("btnResetAllAMD.AccessibleName");
            this.btnResetAllAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnResetAllAMD.Anchor")));
            this.btnResetAllAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnResetAllAMD.BackgroundImage")));
            this.btnResetAllAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnResetAllAMD.Dock")));
            this.btnResetAllAMD.Enabled = ((bool)(resources.GetObject("btnResetAllAMD.Enabled")));
            this.btnResetAllAMD.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnResetAllAMD.FlatStyle")));
            this.btnResetAllAMD.Font = ((System.Drawing.Font)(resources.GetObject("btnResetAllAMD.Font")));
            this.btnResetAllAMD.Image = ((System.Drawing.Image)(resources.GetObject("btnResetAllAMD.Image")));
            this.btnResetAllAMD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetAllAMD.ImageAlign")));
            this.btnResetAllAMD.ImageIndex = ((int)(resources.GetObject("btnResetAllAMD.ImageIndex")));
            this.btnResetAllAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnResetAllAMD.ImeMode")));
            this.btnResetAllAMD.Location = ((System.Drawing.Point)(resources.GetObject("btnResetAllAMD.Location")));
            this.btnResetAllAMD.Name = "btnResetAllAMD";
            this.btnResetAllAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnResetAllAMD.RightToLeft")));
            this.btnResetAllAMD.Size = ((System.Drawing.Size)(resources.GetObject("btnResetAllAMD.Size")));
            this.btnResetAllAMD.TabIndex = ((int)(resources.GetObject("btnResetAllAMD.TabIndex")));
            this.btnResetAllAMD.Text = resources.GetString("btnResetAllAMD.Text");
            this.btnResetAllAMD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnResetAllAMD.TextAlign")));
            this.btnResetAllAMD.Visible = ((bool)(resources.GetObject("btnResetAllAMD.Visible")));
            this.btnResetAllAMD.Click += new System.EventHandler(this.OnResetAll);
            //
            // listAMD
            //
            this.listAMD.AccessibleDescription = resources.GetString("listAMD.AccessibleDescription");
            this.listAMD.AccessibleName = resources.GetString("listAMD.AccessibleName");
            this.listAMD.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listAMD.Alignment")));
            this.listAMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listAMD.Anchor")));
            this.listAMD.AntiAliasedText = false;
            this.listAMD.AutoArrange = false;
            this.listAMD.AutoResizeVertical = false;
            this.listAMD.AutoSize = false;
            this.listAMD.BackColor = System.Drawing.Color.White;
            this.listAMD.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listAMD.BackgroundImage")));
            this.listAMD.CacheFilteredItems = false;
            this.listAMD.CategoryFont = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.listAMD.CenterDraw = true;
            this.listAMD.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                                                                                      this.colRegisterAMD,
                                                                                      this.colValueAMD});
            this.listAMD.ColumnsEx.Add(this.colRegisterAMD);
            this.listAMD.ColumnsEx.Add(this.colValueAMD);
            this.listAMD.ContextMenu = this.mMenuRegister;
            this.listAMD.DefaultFilterColumns = null;
            this.listAMD.DefaultShowFiltering = false;
            this.listAMD.DesignProp = true;
            this.listAMD.DisplayMessage = "";
            this.listAMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listAMD.Dock")));
            this.listAMD.DoubleBuffer = true;
            this.listAMD.DrawGrid = true;
            this.listAMD.EnableContextMenu = true;
            this.listAMD.Enabled = ((bool)(resources.GetObject("listAMD.Enabled")));
            this.listAMD.EnableDelete = false;
            this.listAMD.EnableDrag = false;
            this.listAMD.EnableRename = false;
            this.listAMD.EnableSetRedraw = true;
            this.listAMD.EnableSubitemSelection = true;
            this.listAMD.EndDrag = false;
            this.listAMD.EndTrack = false;
            this.listAMD.EscapeEdit = false;
            this.listAMD.Font = ((System.Drawing.Font)(resources.GetObject("listAMD.Font")));
            this.listAMD.FullRowSelect = true;
            this.listAMD.GridLines = true;
            this.listAMD.HeaderColumnsWidthProp = "";
            this.listAMD.HeaderControlHeight = 17;
            this.listAMD.HeaderDrawStyle = EvteTo.CustomControls.HeaderDrawStyle.Standard;
            this.listAMD.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listAMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listAMD.ImeMode")));
            this.listAMD.InsertItems = false;
            this.listAMD.IntegralHeight = false;
            this.listAMD.ItemHeight = 17;
            this.listAMD.LabelWrap = ((bool)(resources.GetObject("listAMD.LabelWrap")));
            this.listAMD.Loading = false;
            this.listAMD.Location = ((System.Drawing.Point)(resources.GetObject("listAMD.Location")));
            this.listAMD.MaxLengthInlineEditing = 80;
            this.listAMD.MultiSelect = false;
            this.listAMD.Name = "listAMD";
            this.listAMD.OwnerDraw = false;
            this.listAMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listAMD.RightToLeft")));
            this.listAMD.SavePropWhenDestroyed = false;
            this.listAMD.SavePropWhenModified = true;
            this.listAMD.Size = ((System.Drawing.Size)(resources.GetObject("listAMD.Size")));
            this.listAMD.SortedColumnProp = "";
            this.listAMD.SubitemSelectionIndex = -1;
            this.listAMD.TabIndex = ((int)(resources.GetObject("listAMD.TabIndex")));
            this.listAMD.Text = resources.GetString("listAMD.Text");
            this.listAMD.UseHeaderFont = true;
            this.listAMD.View = System.Windows.Forms.View.Details;
            this.listAMD.Visible = ((bool)(resources.GetObject("listAMD.Visible")));
            this.listAMD.ValidateEditValue += new EvteTo.CustomControls.ListViewEditEventHandler(this.OnListValidateEdit);
            this.listAMD.SelectedIndexChanged += new System.EventHandler(this.OnListSelectionChange);
            this.listAMD.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListMouseUp);
            //
            // colRegisterAMD
            //
            this.colRegisterAMD.AllowDuplicateText = true;
            this.colRegisterAMD.AntiAliasedText = false;
            this.colRegisterAMD.CanDrag = false;
            this.colRegisterAMD.CanEdit = false;
            this.colRegisterAMD.CanResize = true;
            this.colRegisterAMD.CanSort = false;
            this.colRegisterAMD.ColumnImage = null;
            this.colRegisterAMD.ColumnImageCount = 1;
            this.colRegisterAMD.ColumnImageCountEx = 1;
            this.colRegisterAMD.ColumnImageEx = null;
            this.colRegisterAMD.ColumnStyle = EvteTo.CustomControls.ColumnStyle.LinkText;
            this.colRegisterAMD.Custom = false;
            this.colRegisterAMD.Disabled = true;
            this.colRegisterAMD.HeaderImage = null;
            this.colRegisterAMD.Hidden = false;
            this.colRegisterAMD.ImageOffset = 4;
            this.colRegisterAMD.IntegralHeight = false;
            this.colRegisterAMD.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
            this.colRegisterAMD.LinkColor = System.Drawing.Color.Blue;
            this.colRegisterAMD.LinkLabel = false;
            this.colRegisterAMD.SortOrder = System.Windows.Forms.SortOrder.None;
            this.colRegisterAMD.Tag = null;
            this.colRegisterAMD.Text = resources.GetString("colRegisterAMD.Text");
            this.colRegisterAMD.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colRegisterAMD.TextAlign")));
            this.colRegisterAMD.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
            this.colRegisterAMD.TransparentColor = System.Drawing.Color.Empty;
            this.colRegisterAMD.ValidateValue = false;
            this.colRegisterAMD.Width = ((int)(resources.GetObject("colRegisterAMD.Width")));
            this.colRegisterAMD.WidthEx = 60;
            //
            // colValueAMD
            //
            this.colValueAMD.AllowDuplicateText = true;
            this.colValueAMD.AntiAliasedText = false;
            this.colValueAMD.CanDrag = false;
            this.colValueAMD.CanEdit = true;
            this.colValueAMD.CanResize = true;
            this.colValueAMD.CanSort = false;
            this.colValueAMD.ColumnImage = null;
            this.colValueAMD.ColumnImageCount = 1;
            this.colValueAMD.ColumnImageCountEx = 1;
            this.colValueAMD.ColumnImageEx = null;
            this.colValueAMD.ColumnStyle = EvteTo.CustomControls.ColumnStyle.LinkText;
            this.colValueAMD.Custom = false;
            this.colValueAMD.Disabled = false;
            this.colValueAMD.HeaderImage = null;
            this.colValueAMD.Hidden = false;
            this.colValueAMD.ImageOffset = 4;
            this.colValueAMD.IntegralHeight = false;
            this.colValueAMD.LinkBehavior = EvteTo.CustomControls.LinkBehavior.NeverUnderline;
            this.colValueAMD.LinkColor = System.Drawing.Color.Blue;
            this.colValueAMD.LinkLabel = false;
            this.colValueAMD.SortOrder = System.Windows.Forms.SortOrder.None;
            this.colValueAMD.Tag = null;
            this.colValueAMD.Text = resources.GetString("colValueAMD.Text");
            this.colValueAMD.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("colValueAMD.TextAlign")));
            this.colValueAMD.TextBoxType = EvteTo.CustomControls.TextBoxType.String;
            this.colValueAMD.TransparentColor = System.Drawing.Color.Empty;
            this.colValueAMD.ValidateValue = true;
            this.colValueAMD.Width = ((int)(resources.GetObject("colValueAMD.Width")));
            this.colValueAMD.WidthEx = 500;
            //
            // static1AMD
            //
            this.static1AMD.AccessibleDescription = resources.GetString("static1AMD.AccessibleDescription");
            this.static1AMD.AccessibleName = resources.GetString("static1AMD.AccessibleName");
            this.static1AMD.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("static1AMD.Anchor")));
            this.static1AMD.AutoSize = ((bool)(resources.GetObject("static1AMD.AutoSize")));
            this.static1AMD.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("static1AMD.Dock")));
            this.static1AMD.Enabled = ((bool)(resources.GetObject("static1AMD.Enabled")));
            this.static1AMD.Font = ((System.Drawing.Font)(resources.GetObject("static1AMD.Font")));
            this.static1AMD.Image = ((System.Drawing.Image)(resources.GetObject("static1AMD.Image")));
            this.static1AMD.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static1AMD.ImageAlign")));
            this.static1AMD.ImageIndex = ((int)(resources.GetObject("static1AMD.ImageIndex")));
            this.static1AMD.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("static1AMD.ImeMode")));
            this.static1AMD.Location = ((System.Drawing.Point)(resources.GetObject("static1AMD.Location")));
            this.static1AMD.Name = "static1AMD";
            this.static1AMD.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("static1AMD.RightToLeft")));
            this.static1AMD.Size = ((System.Drawing.Size)(resources.GetObject("static1AMD.Size")));
            this.static1AMD.TabIndex = ((int)(resources.GetObject("static1AMD.TabIndex")));
            this.static1AMD.Text = resources.GetString("static1AMD.Text");
            this.static1AMD.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("static1AMD.TextAlign")));
            this.static1AMD.Visible = ((bool)(resources.GetObject("static1AMD.Visible")));
            //
            // btnOK
            //
            this.btnOK.AccessibleDescription = resources.GetString("btnOK.AccessibleDescription");
            this.btnOK.AccessibleName = resources.GetString("btnOK.AccessibleName");
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnOK.Anchor")));
            this.btnOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnOK.BackgroundImage")));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnOK.Dock")));
            this.btnOK.Enabled = ((bool)(resources.GetObject("btnOK.Enabled")));
            this.btnOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnOK.FlatStyle")));
            this.btnOK.Font = ((System.Drawing.Font)(resources.GetObject("btnOK.Font")));
            this.btnOK.Image = ((System.Drawing.Image)(resources.GetObject("btnOK.Image")));
            this.btnOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.ImageAlign")));
            this.btnOK.ImageIndex = ((int)(resources.GetObject("btnOK.ImageIndex")));
            this.btnOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnOK.ImeMode")));
            this.btnOK.Location = ((System.Drawing.Point)(resources.GetObject("btnOK.Location")));
            this.btnOK.Name = "btnOK";
            this.btnOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnOK.RightToLeft")));
            this.btnOK.Size = ((System.Drawing.Size)(resources.GetObject("btnOK.Size")));
            this.btnOK.TabIndex = ((int)(resources.GetObject("btnOK.TabIndex")));
            this.btnOK.Text = resources.GetString("btnOK.Text");
            this.btnOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnOK.TextAlign")));
            this.btnOK.Visible = ((bool)(resources.GetObject("btnOK.Visible")));
            this.btnOK.Click += new System.EventHandler(this.OnOK);
            //
            // btnCancel
            //
            this.btnCancel.AccessibleDescription = resources.GetString("btnCancel.AccessibleDescription");
            this.btnCancel.AccessibleName = resources.GetString("btnCancel.AccessibleName");
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnCancel.Anchor")));
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnCancel.Dock")));
            this.btnCancel.Enabled = ((bool)(resources.GetObject("btnCancel.Enabled")));
            this.btnCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnCancel.FlatStyle")));
            this.btnCancel.Font = ((System.Drawing.Font)(resources.GetObject("btnCancel.Font")));
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.ImageAlign")));
            this.btnCancel.ImageIndex = ((int)(resources.GetObject("btnCancel.ImageIndex")));
            this.btnCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnCancel.ImeMode")));
            this.btnCancel.Location = ((System.Drawing.Point)(resources.GetObject("btnCancel.Location")));
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnCancel.RightToLeft")));
            this.btnCancel.Size = ((System.Drawing.Size)(resources.GetObject("btnCancel.Size")));
            this.btnCancel.TabIndex = ((int)(resources.GetObject("btnCancel.TabIndex")));
            this.btnCancel.Text = resources.GetString("btnCancel.Text");
            this.btnCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnCancel.TextAlign")));
            this.btnCancel.Visible = ((bool)(resources.GetObject("btnCancel.Visible")));
            //
            // btnHelp
            //
            this.btnHelp.AccessibleDescription = resources.GetString("btnHelp.AccessibleDescription");
            this.btnHelp.AccessibleName = resources.GetString("btnHelp.AccessibleName");
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnHelp.Anchor")));
            this.btnHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnHelp.BackgroundImage")));
            this.btnHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnHelp.Dock")));
            this.btnHelp.Enabled = ((bool)(resources.GetObject("btnHelp.Enabled")));
            this.btnHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnHelp.FlatStyle")));
            this.btnHelp.Font = ((System.Drawing.Font)(resources.GetObject("btnHelp.Font")));
            this.btnHelp.Image = ((System.Drawing.Image)(resources.GetObject("btnHelp.Image")));
            this.btnHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.ImageAlign")));
            this.btnHelp.ImageIndex = ((int)(resources.GetObject("btnHelp.ImageIndex")));
            this.btnHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnHelp.ImeMode")));
            this.btnHelp.Location = ((System.Drawing.Point)(resources.GetObject("btnHelp.Location")));
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnHelp.RightToLeft")));
            this.btnHelp.Size = ((System.Drawing.Size)(resources.GetObject("btnHelp.Size")));
            this.btnHelp.TabIndex = ((int)(resources.GetObject("btnHelp.TabIndex")));
            this.btnHelp.Text = resources.GetString("btnHelp.Text");
            this.btnHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnHelp.TextAlign")));
            this.btnHelp.Visible = ((bool)(resources.GetObject("btnHelp.Visible")));
            this.btnHelp.Click += new System.EventHandler(this.OnHelp);
            //
            // btnLegend
            //
            this.btnLegend.AccessibleDescription = resources.GetString("btnLegend.AccessibleDescription");
            this.btnLegend.AccessibleName = resources.GetString("btnLegend.AccessibleName");
            this.btnLegend.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("btnLegend.Anchor")));
            this.btnLegend.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnLegend.BackgroundImage")));
            this.btnLegend.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("btnLegend.Dock")));
            this.btnLegend.Enabled = ((bool)(resources.GetObject("btnLegend.Enabled")));
            this.btnLegend.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("btnLegend.FlatStyle")));
            this.btnLegend.Font = ((System.Drawing.Font)(resources.GetObject("btnLegend.Font")));
            this.btnLegend.Image = ((System.Drawing.Image)(resources.GetObject("btnLegend.Image")));
            this.btnLegend.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLegend.ImageAlign")));
            this.btnLegend.ImageIndex = ((int)(resources.GetObject("btnLegend.ImageIndex")));
            this.btnLegend.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("btnLegend.ImeMode")));
            this.btnLegend.Location = ((System.Drawing.Point)(resources.GetObject("btnLegend.Location")));
            this.btnLegend.Name = "btnLegend";
            this.btnLegend.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("btnLegend.RightToLeft")));
            this.btnLegend.Size = ((System.Drawing.Size)(resources.GetObject("btnLegend.Size")));
            this.btnLegend.TabIndex = ((int)(resources.GetObject("btnLegend.TabIndex")));
            this.btnLegend.Text = resources.GetString("btnLegend.Text");
            this.btnLegend.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("btnLegend.TextAlign")));
            this.btnLegend.Visible = ((bool)(resources.GetObject("btnLegend.Visible")));
            this.btnLegend.Click += new System.EventHandler(this.OnLegend);
            //
            // CPUID
            //
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.CancelButton = this.btnCancel;
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.Controls.Add(this.btnLegend);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.tabset);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "CPUID";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.Closing += new System.ComponentModel.CancelEventHandler(this.OnClosing);
            this.tabset.ResumeLayout(false);
            this.tabIntel.ResumeLayout(false);
            this.grpDefaultIntel.ResumeLayout(false);
            this.tabAMD.ResumeLayout(false);
            this.grpDefaultAMD.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// btnOK's DialogResult closes the form after this runs; the whole working copy replaces
        /// the editor's array, including entries the constructor appended.
        /// </summary>
        private void OnOK(object sender, System.EventArgs e)
        {
            mCE.CPUID = mData;
        }

        /// <summary>
        /// The legend is a separate window, so it is hidden explicitly when this form closes.
        /// </summary>
        private void OnClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mLegendBox.Visible)
            {
                mLegendBox.Hide();
            }
        }

        private void OnLegend(object sender, System.EventArgs e)
        {
            ShowLegend();
        }

        private void OnHelp(object sender, System.EventArgs e)
        {
            VpxClient.Common.Util.Help.OpenHelp(1101, this);
        }

        private void OnTabChanged(object sender, System.EventArgs e)
        {
            UpdateDetails();
        }

        private void OnListSelectionChange(object sender, System.EventArgs e)
        {
            UpdateDetails();
        }

        /// <summary>
        /// Runs when an inline edit of a value cell ends. A valid value is written back in padded
        /// form, and an invalid one shows an error and cancels the edit without touching data. An
        /// empty entry passes as valid and clears the register.
        /// </summary>
        private void OnListValidateEdit(object sender, LabelEditEventArgsEx e)
        {
            ItemInfo info = (ItemInfo)e.Item.Tag;
            LevelItemTag tag = (LevelItemTag)info.Tag;
            bool ok = true;
            string newlabel = e.Label.ToUpper();
            newlabel = StripValue(newlabel,ref ok);

            if (ok)
            {
                e.Label = PadValue(newlabel);
                // The case-insensitive comparison skips Set when the value is unchanged, so
                // re-entering the same bits with other spacing does not rewrite the VM entry.
                if (string.Compare(newlabel,tag.rawCurrent,true) != 0)
                {
                    tag.Set(newlabel);
                    UpdateDetails();
                }
            }
            else
            {
                VpxClientCommon.Util.Dialogs.ShowError(Resource.GetString("VMConfig.CPUID.ValidStrings"),
                    Resource.GetString("VMConfig.CPUID.InvalidStringTitle"));
                e.CancelEdit = true;
            }
        }

        private void OnResetRow(object sender, System.EventArgs e)
        {
            ClearItem(CurrentList());
            UpdateDetails();
        }

        private void OnResetAll(object sender, System.EventArgs e)
        {
            ClearAll();
            UpdateDetails();
        }

        /// <summary>
        /// Shows the context menu only on a right click with exactly one row selected. Edit is
        /// turned off over heading rows, and that Enabled state persists until the next right click
        /// over a row.
        /// </summary>
        private void OnListMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                ListViewEx list = CurrentList();

                if (list.SelectedItems.Count == 1)
                {
                    ListViewItem item = list.DoGetItemAt(e.X,e.Y);
                    if (item != null)
                    {
                        mMiEdit.Enabled = !list.IsCategoryItem(item);
                    }

                    Point pt = new Point(e.X, e.Y);
                    list.PointToClient(pt);
                    mMenuRegister.Show(list,pt);
                }
            }
        }

        /// <summary>
        /// Opens the inline editor on column 1, the value column, of the selected row; the result
        /// then goes through OnListValidateEdit.
        /// </summary>
        private void OnEditCommand(object sender, System.EventArgs e)
        {
            ListViewEx list = CurrentList();

            if (list.SelectedItems.Count == 1)
            {
                list.CreateTextBox(list.SelectedItems[0].Index,1);
            }
        }

        /// <summary>
        /// Does the same as OnResetRow, but tests the tab directly instead of calling CurrentList.
        /// </summary>
        private void OnResetCommand(object sender, System.EventArgs e)
        {
            if (tabset.SelectedTab == tabAMD)
            {
                ClearItem(listAMD);
                UpdateDetails();
                return;
            }

            VpxDebug.Assert(tabset.SelectedTab == tabIntel,
                "Funny selected tab");

            ClearItem(listIntel);
            UpdateDetails();
        }
    }
}
