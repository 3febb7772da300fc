/*
 * Helper routines for evaluation licenses: the exit-evaluation dialog, remaining-time text and day
 * counts, and purchase or other URLs. URLs are read from an XML file fetched over HTTPS from the
 * connected server (GetOEMFileLocation), under an oem/licensing element path. Every network or
 * parse failure is passed to Helper.ConsumeException, so callers get a default URL, an empty
 * string or false instead of an exception. Day counts round any partial day up.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;

using VpxClient.Common;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;

using VirtualInfrastructure.Utils;

namespace VpxClient.Licensing
{
   #region Util

   internal class Util
   {
      /// <summary>
      /// Element names and URL parts used to build and walk the OEM XML; they are public and
      /// non-readonly, so any caller can change them.
      /// </summary>
      public static string OEM_TAG = "oem";
      public static string LICENSING_TAG = "licensing";
      public static string CUSTOM_OEM_NAME = "/client/customLinks.xml";
      public static string HEADER = "https://";

      public static bool ShowEvalExit (bool bIsHost, Vmomi.LicenseManager.EvaluationLicense srcEval)
      {
         try
         {
            using (EvalExitDebrief EEDebrief = new EvalExitDebrief())
            {
               if (bIsHost)
               {
                  EEDebrief.Text = Resource.GetString ("Licensing.ExitEvalDebrief.EsxCaption");
                  // Only the host branch tells a running evaluation (hours left) from an expired
                  // one; the other branch uses one text for both.
                  if (srcEval.RemainingHours > 0)
                     EEDebrief.EvalDebrief = Resource.GetString ("Licensing.ExitEvalDebrief.EsxExitingEval");
                  else
                     EEDebrief.EvalDebrief = Resource.GetString ("Licensing.ExitEvalDebrief.EsxEvalExpired");
                  EEDebrief.PurchaseInfoText = Resource.GetString ("Licensing.ExitEvalDebrief.EsxPurchaseInfoText");
               }
               else
               {
                  EEDebrief.Text = Resource.GetString ("Licensing.ExitEvalDebrief.VcCaption");
                  EEDebrief.EvalDebrief = Resource.GetString ("Licensing.ExitEvalDebrief.VcExitingEval");
                  EEDebrief.PurchaseInfoText = Resource.GetString ("Licensing.ExitEvalDebrief.VcPurchaseInfoText");
               }

               // The product code in this URL comes from Globals inventory (IsSingleHost), not
               // from bIsHost.
               EEDebrief.PurchaseInfoUrl = GetEvalUrl(GetRemainingDays(srcEval));
               // Returns true only when the dialog closes with OK; any other result, or an
               // exception while building or showing it, ends in false.
               if (System.Windows.Forms.DialogResult.OK == EEDebrief.ShowDialog())
                  return true;
            }
         }
         catch (Exception ex)
         {
            Helper.ConsumeException (ex);
         }

         return false;
      }


      public static string GetExpirationDate (Vmomi.LicenseManager.EvaluationLicense eval)
      {
         // A null license yields an empty string; otherwise the current local time plus the
         // remaining hours, formatted as a long date in the current culture.
         string expirationDate = "";
         if (null != eval)
         {
            DateTime expirationTime = DateTime.Now;
            expirationTime = expirationTime.AddHours((double)eval.RemainingHours);
            expirationDate = expirationTime.ToLongDateString();
         }
         return expirationDate;
      }


      public static string GetEvalUrl (long nRemainingDays)
      {
         string product = (Globals.Vmomi.Service.Inventory.IsSingleHost ? "ESX" : "VC");
         // Default pattern with {0} for the product and {1} for the day count; kept when the fetch
         // or parse fails.
         string urlEval = "http://www.evteto.com/info?id=452&&prod={0}&&days={1}"; // default
         MemoryStream ms = null;
         try
         {
            string url = GetOEMFileLocation ();
            byte[] xml = WebQuery.RequestBytes (url, 10);
            ms = new MemoryStream (xml);
            using (XmlReader vcReader = XmlReader.Create (ms))
            {
               // The reader moves down oem, then licensing, then evalUrl; if an element is
               // missing, reading content fails, the exception is consumed and urlEval keeps its
               // default.
               vcReader.ReadToDescendant ("oem");
               vcReader.ReadToDescendant ("licensing");
               vcReader.ReadToDescendant ("evalUrl");
               urlEval = vcReader.ReadElementContentAsString();
            }
         }
         catch (Exception ex)
         {
            Helper.ConsumeException (ex);
         }
         finally
         {
            if (null != ms)
               ms.Close();
         }

         try
         {
            // A fetched URL without placeholders comes back unchanged; one with malformed braces
            // throws FormatException, which is consumed, and the unformatted text is returned.
            urlEval = string.Format(urlEval, product, nRemainingDays);
         }
         catch (Exception ex)
         {
            Helper.ConsumeException(ex);
         }

         return urlEval;
      }


      public static string GetOtherURL (string otherURLString)
      {
         string otherURL = "";
         MemoryStream ms = null;
         try
         {
            string url = GetOEMFileLocation();
            byte[] xml = WebQuery.RequestBytes(url, 10);
            ms = new MemoryStream(xml);
            using (XmlReader otherURLReader = XmlReader.Create (ms))
            {
               otherURLReader.ReadToDescendant(OEM_TAG);
               otherURLReader.ReadToDescendant(LICENSING_TAG);
               // The caller's element name is looked up under oem/licensing; on any failure the
               // result is an empty string.
               otherURLReader.ReadToDescendant(otherURLString);
               otherURL = otherURLReader.ReadElementContentAsString();
            }
         }
         catch (Exception ex)
         {
            Helper.ConsumeException(ex);
         }
         finally
         {
            if (null != ms)
               ms.Close();
         }
            
         return otherURL;
      }

      private static string GetOEMFileLocation()
      {
         string url = HEADER + Globals.Vmomi.Service.ServiceName + CUSTOM_OEM_NAME;
         return url;
      }


      public static long GetRemainingDays (Vmomi.LicenseManager.EvaluationLicense eval)
      {
         long hours = (long)eval.RemainingHours;
         // Zero or negative hours count as no days left.
         if (hours <= 0)
            return 0;

         bool bGreaterThen24Hours = hours >= 24;
         if (bGreaterThen24Hours)
         {
            // Rounds up: 48 hours gives 2 days, 49 hours gives 48/24 = 2 plus 1 for the remainder,
            // so 3.
            long days = hours / 24;
            if ((0 != hours % 24))
               ++days;

            return days;
         }
         else
         {
            // Any 1 to 23 hours counts as one day.
            return 1;
         }
      }

      public static string GetEvalString (Vmomi.LicenseManager.EvaluationLicense eval)
      {
         // Uses the same round-up day rule as GetRemainingDays, but below 24 hours reports hours;
         // singular strings for exactly one day or hour take no argument.
         long hours = (long)eval.RemainingHours;
         if (hours <= 0)
         {
            return Resource.GetString ("vpxClient.EvaluationLicense.ExpiredHost");
         }
         else
         {
            bool bGreaterThen24Hours = hours >= 24;
            if (bGreaterThen24Hours)
            {
               long days = hours / 24;
               if (0 != hours % 24)
                  ++days;

               if (days == 1)
                  return string.Format(Resource.GetString("vpxClient.EvaluationLicense.HostDayRemaining"));
               else
                  return string.Format(Resource.GetString("vpxClient.EvaluationLicense.HostDaysRemaining"), days);
            }
            else
            {
               if (hours == 1)
                  return string.Format(Resource.GetString("vpxClient.EvaluationLicense.HostHourRemaining"));
               else
                  return string.Format(Resource.GetString("vpxClient.EvaluationLicense.HostHoursRemaining"), hours);

            }
         }
      }


   }
   #endregion Util
}
