using System;
using System.Windows.Forms;

namespace VpxClient
{
   /// <summary>
   /// The dialog of a host's advanced settings. Nothing in the client opens it; its callers use
   /// only the description of one option, AdvancedOption, which the advanced-setting editor
   /// (AdvancedSetting) shows and the option list (AdvancedOptionArray) holds.
   /// </summary>
   public partial class FormHostAdvancedSettings : Form
   {
      #region AdvancedOption

      /// <summary>
      /// One advanced option: its name, what it does, the type of its value (int, bool or any
      /// other type, edited as text) and, for an int, the range it allows.
      /// </summary>
      public class AdvancedOption
      {
         private string mName;
         private string mDescription;
         private Type mType;
         private int mMin;
         private int mMax;

         public AdvancedOption(string name, string description, Type type, int min, int max)
         {
            mName = name;
            mDescription = description;
            mType = type;
            mMin = min;
            mMax = max;
         }

         public string Name
         {
            get { return mName; }
         }

         public string Description
         {
            get { return mDescription; }
         }

         public Type Type
         {
            get { return mType; }
         }

         public int Min
         {
            get { return mMin; }
         }

         public int Max
         {
            get { return mMax; }
         }
      }

      #endregion
   }
}
