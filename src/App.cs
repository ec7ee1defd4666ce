/*
 * Starts the WPF application: it loads the string table for the UI culture, records whether that
 * culture reads right to left, then creates and shows the main window, opening the About tab when
 * /about is among the arguments. Activate later brings that same window forward and picks the
 * About or General tab from a new command line.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;

namespace TalraVex
{
    class App : Application
    {
        //string tables, one per culture: StringResources.<culture name>.xaml
        private const string strStringResourcesPath = "pack://application:,,,/TalraVex;component/Resources/StringResources.";

        //command line switch that opens the About tab
        private const string strAboutSwitch = "/about";

        /// <summary>
        /// Stays false until TalraVexInitializeComponent has read the UI culture.
        /// </summary>
        public static bool bIsRightToLeftCulture = false;

        #region public members
        public void TalraVexInitializeComponent()
        {
            //load the strings first, the main window reads them when it is created
            CultureInfo uiCulture = LocalizationUtility.GetUICulture();
            Localization.LoadStringResourcesForUICulture(uiCulture, strStringResourcesPath);
            bIsRightToLeftCulture = uiCulture.TextInfo.IsRightToLeft;

            _8xx.MainWindow mainWindow = new _8xx.MainWindow();
            mainWindow.bActivateAboutTab = HasAboutSwitch(Environment.GetCommandLineArgs());
            MainWindow = mainWindow;
            mainWindow.Show();
        }

        //called when the program is started again: bring the running window back
        public void Activate(ReadOnlyCollection<string> commandLine)
        {
            // Invoke runs the block on the UI thread and waits for it, so Activate may be called
            // from any thread.
            Dispatcher.Invoke(new Action(() =>
            {
                _8xx.MainWindow mainWindow = (_8xx.MainWindow)MainWindow;
                if (mainWindow.WindowState == WindowState.Minimized)
                {
                    mainWindow.WindowState = WindowState.Normal;
                }
                mainWindow.Activate();

                if (HasAboutSwitch(commandLine))
                {
                    mainWindow.ActivateAboutTab();
                }
                else
                {
                    mainWindow.ActivateGeneralTab();
                }
            }));
        }
        #endregion

        /// <summary>
        /// Only a whole argument matches, in any case: "/ABOUT" counts, "/about:x" does not.
        /// </summary>
        private static bool HasAboutSwitch(IEnumerable<string> commandLine)
        {
            return commandLine.Contains(strAboutSwitch, StringComparer.OrdinalIgnoreCase);
        }
    }
}
