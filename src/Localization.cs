using System;
using System.IO;
using System.Windows;
using System.Globalization;

namespace TalraVex
{
    public static class Localization
    {
        /// <summary>
        /// Same as the other overload, with the arguments in the other order.
        /// </summary>
        public static void LoadStringResourcesForUICulture(string pathToResourceXaml, System.Globalization.CultureInfo culture)
        {
            LoadStringResourcesForUICulture(culture, pathToResourceXaml);
        }

        /// <summary>
        /// Loads a language-specific string table to the Application resource 
        /// for the specified culture.
        /// </summary>
        public static void LoadStringResourcesForUICulture(CultureInfo uiCulture, string pathToResourceXaml)
        {
            ResourceDictionary stringTable = new ResourceDictionary();

            Application app = Application.Current;
            try
            {
                stringTable.Source = new Uri(pathToResourceXaml + uiCulture.Name + ".xaml");
            }
            catch (System.IO.IOException)
            {
                // Only an IOException falls back to en-US; any other load failure propagates to
                // the caller.
                stringTable.Source = new Uri(pathToResourceXaml + "en-US.xaml");
            }


            // Each call adds one more dictionary. For duplicate keys, the dictionary added last
            // wins.
            app.Resources.MergedDictionaries.Add(stringTable);
        }

        /// <summary>
        /// Gets the localized string resource with the specified resource key.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public static string GetLocalizedStringResource(string resourceKey)
        {
            Application app = Application.Current;
            object obj = app.TryFindResource(resourceKey);

            if (obj != null)
            {
                return obj.ToString();
            }

            // A missing key yields an empty string, never null.
            return string.Empty;
        }
    }
}
