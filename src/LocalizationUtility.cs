/*
 * Picks the UI culture for loading string resources by folding the current thread's UI culture
 * LCID into one supported culture per language. Neutral and regional LCIDs of a language collapse
 * to a single representative, and any LCID not listed falls back to the English default.
 */
using System.Windows;
using System.Threading;

namespace TalraVex
{
    class LocalizationUtility
    {
        /// <summary>
        /// Get the culture to use when loading a stings resource file.
        /// </summary>
        /// <returns>The UI culture for the current thread.</returns>
        internal static System.Globalization.CultureInfo GetUICulture()
        {
            // This value is used for every LCID the switch does not list, including the English
            // ones themselves.
            int localeID = 0x0409; //default to EN

            // Cases are grouped by language: each group lists the language's neutral LCID with
            // only the language bits set (e.g. 0x0007) and its regional LCIDs, and all of them map
            // to one chosen culture.
            switch (System.Threading.Thread.CurrentThread.CurrentUICulture.LCID)
            {
                // Example: a thread culture with LCID 0x2C01 matches this group, and the method
                // returns the culture for 0x3801, not the caller's own region.
                case 0x0001:
                case 0x0401:
                case 0x0801:
                case 0x0C01:
                case 0x1001:
                case 0x1401:
                case 0x1801:
                case 0x1C01:
                case 0x2001:
                case 0x2401:
                case 0x2801:
                case 0x2C01:
                case 0x3001:
                case 0x3401:
                case 0x3801:
                case 0x3C01:
                case 0x4001: localeID = 0x3801; break;  //AR
                case 0x0002:
                case 0x0402: localeID = 0x0402; break;  //BG
                // Simplified and traditional Chinese are split: 0x0004, 0x0804 and 0x1004 go to
                // 0x0804, while 0x0404, 0x0C04, 0x1404 and 0x7C04 go to 0x0C04.
                case 0x0004:
                case 0x0804:
                case 0x1004: localeID = 0x0804; break;  //zh-Hans
                case 0x0404:
                case 0x0C04:
                case 0x1404:
                case 0x7C04: localeID = 0x0C04; break;  //zh-Hant
                case 0x0005:
                case 0x0405: localeID = 0x0405; break;  //CZ
                case 0x0006:
                case 0x0406: localeID = 0x0406; break;  //DA
                case 0x0007:
                case 0x0407:
                case 0x0807:
                case 0x0C07:
                case 0x1007:
                case 0x1407: localeID = 0x0407; break;  //DE
                case 0x0008:
                case 0x0408: localeID = 0x0408; break;  //EL
                case 0x000A:
                case 0x080A:
                case 0x0C0A:
                case 0x100A:
                case 0x140A:
                case 0x180A:
                case 0x1C0A:
                case 0x200A:
                case 0x240A:
                case 0x280A:
                case 0x2C0A:
                case 0x300A:
                case 0x340A:
                case 0x380A:
                case 0x3C0A:
                case 0x400A:
                case 0x440A:
                case 0x480A:
                case 0x4C0A:
                case 0x500A:
                // Every listed regional LCID for this language, e.g. 0x080A, returns the culture
                // for 0x0C0A.
                case 0x540A: localeID = 0x0C0A; break;  //ES
                case 0x000B:
                case 0x040B: localeID = 0x040B; break;  //FI
                case 0x000C:
                case 0x040C:
                case 0x080C:
                case 0x0C0C:
                case 0x100C:
                case 0x140C:
                case 0x180C: localeID = 0x040C; break;  //FR
                case 0x000D:
                case 0x040D: localeID = 0x040D; break;  //HE
                case 0x000E:
                case 0x040E: localeID = 0x040E; break;  //HU
                case 0x0010:
                case 0x0410:
                case 0x0810: localeID = 0x0410; break;  //IT
                case 0x0011:
                case 0x0411: localeID = 0x0411; break;  //JA
                case 0x0012:
                case 0x0412: localeID = 0x0412; break;  //KO
                case 0x0013:
                case 0x0413:
                case 0x0813: localeID = 0x0413; break;  //NL
                case 0x0014:
                case 0x0414:
                // This group maps to 0x0814, which is one of its own members, so an input of
                // 0x0414 is also returned as 0x0814.
                case 0x0814: localeID = 0x0814; break;  //NO
                case 0x0015:
                case 0x0415: localeID = 0x0415; break;  //PL
                // The neutral 0x0016 goes with 0x0416, while 0x0816 has its own case below and is
                // returned unchanged.
                case 0x0016:
                case 0x0416: localeID = 0x0416; break;  //PT-BR
                case 0x0816: localeID = 0x0816; break;  //PT-PT
                case 0x0018:
                case 0x0418: localeID = 0x0418; break;  //RO
                case 0x0019:
                case 0x0419: localeID = 0x0419; break;  //RU
                case 0x001A:
                case 0x041A:
                case 0x101A: localeID = 0x041A; break;  //HR
                case 0x001B:
                case 0x041B: localeID = 0x041B; break;  //SK
                case 0x001D:
                case 0x041D:
                case 0x081D: localeID = 0x041D; break;  //SV
                case 0x001E:
                case 0x041E: localeID = 0x041E; break;  //TH
                case 0x001F:
                case 0x041F: localeID = 0x041F; break;  //TR
                case 0x0024:
                case 0x0424: localeID = 0x0424; break;  //SL
                case 0x0025:
                case 0x0425: localeID = 0x0425; break;  //ET
                case 0x0026:
                case 0x0426: localeID = 0x0426; break;  //LV
                case 0x0027:
                case 0x0427: localeID = 0x0427; break;  //LT
            }
            // GetCultureInfo returns a cached read-only CultureInfo; when it is passed to
            // Localization.LoadStringResourcesForUICulture, its Name becomes part of the resource
            // file path.
            return System.Globalization.CultureInfo.GetCultureInfo(localeID);
        }
    }
}
