// Stand-in for the outside client framework's property paths (VirtualInfrastructure.PropertyPath),
// beside Core.cs: the parts of a path that a partial update names, such as
// latestPage["key"].state - its first part with its array key (latestPage["key"]), the path
// above a part (latestPage), and the path inside the first part (state). Written from the callers (the task, alarm, host and virtual machine lists); called
// members only.
using System;

namespace VirtualInfrastructure
{
   public partial class PropertyPath
   {
      /// <summary>Where the last part begins: after the last '.' or at the last '[', outside quotes.</summary>
      private int LastPartStart()
      {
         bool quoted = false;
         int start = 0;
         for (int i = 0; i < mPath.Length; i++)
         {
            char c = mPath[i];
            if (c == '"') quoted = !quoted;
            else if (!quoted && c == '.') start = i + 1;
            else if (!quoted && c == '[') start = i;
         }
         return start;
      }

      /// <summary>Where the first part ends: at the first '.' after it, outside quotes and brackets.</summary>
      private int FirstPartEnd()
      {
         bool quoted = false;
         for (int i = 0; i < mPath.Length; i++)
         {
            char c = mPath[i];
            if (c == '"') quoted = !quoted;
            else if (!quoted && c == '.') return i;
         }
         return mPath.Length;
      }

      /// <summary>The first part of the path with its array key, if any, as in latestPage["key"].</summary>
      public PropertyPath Top
      {
         get { return new PropertyPath(TypeName, mPath.Substring(0, FirstPartEnd())); }
      }

      /// <summary>The path above the last part; a path of one part is its own.</summary>
      public PropertyPath Super
      {
         get
         {
            int start = LastPartStart();
            if (start == 0) return this;
            int end = mPath[start - 1] == '.' ? start - 1 : start;
            return new PropertyPath(TypeName, mPath.Substring(0, end));
         }
      }

      /// <summary>The path inside the first part, as state in latestPage["key"].state; null when there is none.</summary>
      public PropertyPath NestedProperty
      {
         get
         {
            int end = FirstPartEnd();
            return end >= mPath.Length ? null : new PropertyPath(mPath.Substring(end + 1));
         }
      }
   }
}
