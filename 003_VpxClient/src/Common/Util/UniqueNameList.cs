/*
 * Holds names from a semicolon-separated string in first-seen order, dropping blanks and
 * case-insensitive duplicates. A lowercased set backs the duplicate check, while the list keeps
 * each name's original casing.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using VirtualInfrastructure.Utils;

namespace VpxClient.Common.Util {
   public class UniqueNameList {
      private List<string> _nameList = new List<string>();
      private Set<string> _nameLookup = new Set<string>();

      private static readonly Regex SEMICOLON_DELIM_REGEX = new Regex(@"\s*;\s*", RegexOptions.Compiled);

      public UniqueNameList(string names) {
         // Example: "a; B ;A;;" splits to "a", "B", "A" and two empty pieces, leaving "a" and "B".
         // A null argument throws on Trim.
         string[] _names = SEMICOLON_DELIM_REGEX.Split(names.Trim());
         foreach (string name in _names) {
            Add(name);
         }
      }

      public void Add(string name) {
         if (name == null) {
            return;
         }

         name = name.Trim();
         if (name.Length == 0) {
            return;
         }

         // Lowercasing uses the current culture, so which names count as duplicates follows its
         // casing rules.
         string lcname = name.ToLower();
         if (!_nameLookup.Contains(lcname)) {
            _nameLookup.Add(lcname);
            _nameList.Add(name);
         }
      }

      public string[] ToArray() {
         return _nameList.ToArray();
      }

      public static string[] ToArray(string list) {
         UniqueNameList o = new UniqueNameList(list);
         return o.ToArray();
      }

      public override string ToString() {
         // Joins with a semicolon and a space, so passing the output back in yields the same
         // names.
         return String.Join("; ", this.ToArray());
      }
      private static bool ContainsName(IList<string> names, string name) {
         foreach (string _name in names) {
            if (string.Equals(name, _name, StringComparison.CurrentCultureIgnoreCase)) {
               return true;
            }
         }
         return false;
      }
   }
}
