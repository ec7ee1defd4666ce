/*
 * Code-behind for a WPF touchpad settings window that keeps a MainViewModel, bound as DataContext,
 * in step with gpSettings.currentTPDeviceSelected. The constructor builds gesture action lists
 * that depend on the OS version, loads the current device through RefreshDevices, and only then
 * registers change handlers. Each handler compares a view-model value with the device value and
 * writes on a difference, with the registry tree watcher stopped around the write. Two WMI
 * registry watchers, started in Window_Loaded, marshal their events onto the UI thread to reload
 * the device or its enabled status. Each gesture list keeps its default entries up to a recorded
 * base count and is trimmed back to that count before a custom application entry is appended.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;

namespace TalraVex._8xx
{
    public partial class MainWindow
    {
        #region Fields
        /// <summary>
        /// Holds the device whose settings the window shows. Every handler reads and writes its
        /// currentTPDeviceSelected, and RefreshDevices calls its Refresh to decide which device
        /// that is. It is created first in the constructor because RefreshDevices uses it before
        /// any change handler is registered.
        /// </summary>
        private GPSettings gpSettings;
        /// <summary>
        /// Watches the whole registry subtree of the current user's settings key. SetRegWatch
        /// assigns it, and ClearRegWatch stops, disposes and nulls it. Each settings handler
        /// brackets its write with those two calls, so no watcher is running while a value is
        /// stored, and no event from that write can call RefreshDevices partway through the change.
        /// </summary>
        private ManagementEventWatcher registryWatcher;
        /// <summary>
        /// A separate watcher for a single status value. It is started once in Window_Loaded and
        /// stopped only in Window_Closing, so the stop and restart cycles that the settings
        /// handlers run on registryWatcher leave it running.
        /// </summary>
        private ManagementEventWatcher registryWatcherTouchpadEnabled;
        /// <summary>
        /// The one view model instance behind every binding. All registered change handlers read
        /// from it, and LoadSettingsFromCurrentDevice fills it.
        /// </summary>
        private MainViewModel TouchpadProperties;

        //Handles the video playback window.
        VideoWindow m_VideoWindow;

        //Handles when videos use looping playback
        Boolean m_bPlayVideoInLoop;

        /// <summary>
        /// True from the moment PlayVideo opens a window until that window's Closing event fires.
        /// The mouse and touch handlers check it, so only one video window exists at a time.
        /// </summary>
        Boolean m_VideoPlaying = false;

        //Value to know if UI is opening to auto shift to About section instead of General
        public Boolean bActivateAboutTab = false;

        /// <summary>
        /// One dialog shared by all ten gesture handlers, so its filter and its last FileName carry
        /// over between them. Each handler overwrites FileName and InitialDirectory before showing
        /// it.
        /// </summary>
        Microsoft.Win32.OpenFileDialog m_OpenFileDialog;
        //flags to track how many default values from each object
        //I.E grab index where defaults are considered finished
        //so we may re-insert Custom launch process values where they are after modifying them 
        private int m_nLaunchActionSelections3FSwipeUpBaseCount = 0;
        /// <summary>
        /// Each base count is the list length right after the constructor filled that list.
        /// Example: on Windows 10 the 3-finger swipe-down list holds DoNothing plus eight actions,
        /// so this is 9, and index 9 is where a custom entry would be appended.
        /// </summary>
        private int m_nLaunchActionSelections3FSwipeDownBaseCount = 0;
        /// <summary>
        /// 4 when the OS is not Windows 10 (DoNothing, BlankScreen, MinimizeAll, LockComputer) and
        /// 9 when it is. The trimming loops remove from the end while Count exceeds this value, so
        /// entries at lower indexes are never removed.
        /// </summary>
        private int m_nLaunchActionSelections3FSwipeLeftBaseCount = 0;
        /// <summary>
        /// Same rule as the other swipe counts: the value is measured, not fixed, so it stays
        /// correct if the constructor adds or drops default entries.
        /// </summary>
        private int m_nLaunchActionSelections3FSwipeRightBaseCount = 0;
        /// <summary>
        /// Both OS branches give 5 for the 3-finger press list: DoNothing plus four OS-specific
        /// entries.
        /// </summary>
        private int m_nLaunchActionSelections3FPressBaseCount = 0;
        /// <summary>
        /// 4 or 9 depending on IsWin10, exactly like the 3-finger swipe counts.
        /// </summary>
        private int m_nLaunchActionSelections4FSwipeUpBaseCount = 0;
        /// <summary>
        /// Measured after the 4-finger swipe-down defaults; the handler for that gesture trims back
        /// to it before appending a picked file.
        /// </summary>
        private int m_nLaunchActionSelections4FSwipeDownBaseCount = 0;
        /// <summary>
        /// Measured after the 4-finger swipe-left defaults.
        /// </summary>
        private int m_nLaunchActionSelections4FSwipeLeftBaseCount = 0;
        /// <summary>
        /// Measured after the 4-finger swipe-right defaults.
        /// </summary>
        private int m_nLaunchActionSelections4FSwipeRightBaseCount = 0;
        /// <summary>
        /// 6 on Windows 8.1, where OpenCharmBar is inserted, and 5 otherwise. This is the one list
        /// whose size also depends on IsWin81.
        /// </summary>
        private int m_nLaunchActionSelections4FPressBaseCount = 0;
        #endregion

        #region public members
        /// <summary>
        /// Builds the view model and gesture lists, loads the current device, sizes the sliders,
        /// then registers change handlers. The order matters. LoadSettingsFromCurrentDevice indexes
        /// TouchGuardSelections and searches the action lists, so they must exist before
        /// RefreshDevices runs. The handlers come last, so filling the view model during
        /// construction writes nothing back to the device.
        /// </summary>
        public MainWindow()
        {
            gpSettings = new GPSettings();

            TouchpadProperties = new MainViewModel();
            // InitializeComponent creates the named controls used below, such as the sliders and
            // the version text blocks. DataContext is assigned afterwards, so bindings resolve
            // against TouchpadProperties.
            InitializeComponent();


            DataContext = TouchpadProperties;
            // The filter is description and pattern pairs separated by bars: executables first,
            // then shortcuts, then all files. The first pair is the one the dialog selects when it
            // opens.
            m_OpenFileDialog = new Microsoft.Win32.OpenFileDialog();
            m_OpenFileDialog.Filter = "(*.exe)|*.exe|(*.lnk)|*.lnk|(*.*)|*.*";
            // With this off, a picked .lnk comes back as the shortcut's own path rather than its
            // target, and that path is what the gesture handlers store.
            m_OpenFileDialog.DereferenceLinks = false;

            //Set defailt states based on Windows OS version number
            //Check for Windows 10
            if (System.Environment.OSVersion.Version.Major >= 10)
            {
                // Any major version of 10 or above counts, so a later major version also takes
                // every Windows 10 branch that tests IsWin10.
                TouchpadProperties.IsWin10 = true;
            }
            else
            {
                TouchpadProperties.IsWin10 = false;
            }
            //Check for Windows 81
            if (System.Environment.OSVersion.Version.Major == 6
                && System.Environment.OSVersion.Version.Minor == 3)
            {
                // Only exactly 6.3 sets this. 6.0 through 6.2 fall to the IsWin7 test below, and
                // major 10 sets neither flag.
                TouchpadProperties.IsWin81 = true;
            }
            else
            {
                TouchpadProperties.IsWin81 = false;
            }
            //Check for Windows 7
            if (System.Environment.OSVersion.Version.Major == 6
                && System.Environment.OSVersion.Version.Minor < 3)
            {
                // Minor below 3 under major 6 covers 6.0, 6.1 and 6.2. Example: 6.1 gives IsWin7
                // true, IsWin81 false and IsWin10 false, so IsWinPTP ends up false.
                TouchpadProperties.IsWin7 = true;
            }
            else
            {
                TouchpadProperties.IsWin7 = false;
            }
            //determine if UI is in PTP or GP mode to configure elements
            if (TouchpadProperties.IsWin10 || TouchpadProperties.IsWin81)
            {
                // IsWinPTP gates OnIsPTPModeOnChanged. On a 6.0 to 6.2 system that handler returns
                // without writing, whatever the control shows.
                TouchpadProperties.IsWinPTP = true;
            }
            else
            {
                TouchpadProperties.IsWinPTP = false;
            }

            //init action lists            
            TouchpadProperties.LaunchActionSelections3FPress = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            // Every list starts with DoNothing at index 0. The cancel path in the gesture handlers
            // falls back to First(), which is this entry.
            TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                // The entries below Windows 10 share one order in every list (BlankScreen,
                // MinimizeAll, LockComputer), so index 1 is BlankScreen in each of them.
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
                // LaunchApplication is the last default entry in this branch, so a custom
                // application entry appended later sits right after it in the combo box.
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LaunchApplication"), ActionType = LaunchActionType.LaunchApplication, Value = 6 });
            }
            else //*************   WIN 10 ONLY
            {
                // None of the four Windows 10 press entries has ActionType LaunchApplication.
                // Index 1 here is Cortana.
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("Cortana"), ActionType = LaunchActionType.Cortana, Value = 18 });
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ActionCenter"), ActionType = LaunchActionType.ActionCenter, Value = 19 });
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PlayPause"), ActionType = LaunchActionType.PlayPause, Value = 36 });
                TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MiddleMouseButton"), ActionType = LaunchActionType.MiddleMouseButton, Value = 37 });
            }
            // Recorded right after the defaults, before any custom entry can exist; both branches
            // reach 5.
            m_nLaunchActionSelections3FPressBaseCount = TouchpadProperties.LaunchActionSelections3FPress.Count;

            TouchpadProperties.LaunchActionSelections3FSwipeUp = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                // Swipe lists below Windows 10 get the three shared actions but, unlike the press
                // lists, no LaunchApplication entry.
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                // The Windows 10 swipe lists all receive these same eight entries in this order,
                // for three and four fingers alike, so index 1 is SwitchApps in each.
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // 4 below Windows 10, 9 on it.
            m_nLaunchActionSelections3FSwipeUpBaseCount = TouchpadProperties.LaunchActionSelections3FSwipeUp.Count;

            TouchpadProperties.LaunchActionSelections3FSwipeDown = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            // Built like the swipe-up list; the direction only decides which device field
            // OnSelected3FingerSwipeDownGestureQuickLaunchItemChanged writes.
            TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // Recorded before any custom entry is appended.
            m_nLaunchActionSelections3FSwipeDownBaseCount = TouchpadProperties.LaunchActionSelections3FSwipeDown.Count;

            TouchpadProperties.LaunchActionSelections3FSwipeLeft = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            // Same contents as the other swipe lists.
            TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // 4 or 9, as for the other swipe lists.
            m_nLaunchActionSelections3FSwipeLeftBaseCount = TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count;

            TouchpadProperties.LaunchActionSelections3FSwipeRight = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            // Same contents as the other swipe lists.
            TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // 4 or 9, as for the other swipe lists.
            m_nLaunchActionSelections3FSwipeRightBaseCount = TouchpadProperties.LaunchActionSelections3FSwipeRight.Count;

            TouchpadProperties.LaunchActionSelections4FPress = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            // The 4-finger press list mirrors the 3-finger one except for the optional charm bar
            // entry below.
            TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
                // OpenCharmBar is offered only in this list and only when the version is exactly
                // 6.3.
                if (TouchpadProperties.IsWin81)
                {
                    TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("OpenCharmBar"), ActionType = LaunchActionType.OpenCharmBar, Value = 4 });
                }
                // Because the charm entry is conditional, LaunchApplication sits at index 5 on 6.3
                // and index 4 otherwise. That is why the base count is measured rather than fixed.
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LaunchApplication"), ActionType = LaunchActionType.LaunchApplication, Value = 6 });
            }
            else //*************   WIN 10 ONLY
            {
                // Same four Windows 10 entries as the 3-finger press list, again with no
                // LaunchApplication entry.
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("Cortana"), ActionType = LaunchActionType.Cortana, Value = 18 });
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ActionCenter"), ActionType = LaunchActionType.ActionCenter, Value = 19 });
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PlayPause"), ActionType = LaunchActionType.PlayPause, Value = 36 });
                TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MiddleMouseButton"), ActionType = LaunchActionType.MiddleMouseButton, Value = 37 });
            }
            // 6 on Windows 8.1, 5 on every other version.
            m_nLaunchActionSelections4FPressBaseCount = TouchpadProperties.LaunchActionSelections4FPress.Count;

            TouchpadProperties.LaunchActionSelections4FSwipeUp = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            // The four 4-finger swipe lists repeat the 3-finger swipe contents.
            TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // 4 or 9 depending on IsWin10.
            m_nLaunchActionSelections4FSwipeUpBaseCount = TouchpadProperties.LaunchActionSelections4FSwipeUp.Count;

            TouchpadProperties.LaunchActionSelections4FSwipeDown = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // 4 or 9 depending on IsWin10.
            m_nLaunchActionSelections4FSwipeDownBaseCount = TouchpadProperties.LaunchActionSelections4FSwipeDown.Count;

            TouchpadProperties.LaunchActionSelections4FSwipeLeft = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // 4 or 9 depending on IsWin10.
            m_nLaunchActionSelections4FSwipeLeftBaseCount = TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count;

            TouchpadProperties.LaunchActionSelections4FSwipeRight = new System.Collections.ObjectModel.ObservableCollection<LaunchActionItem>();
            TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("DoNothing"), ActionType = LaunchActionType.DoNothing, Value = 0 });
            if (!TouchpadProperties.IsWin10)
            {
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("BlankScreen"), ActionType = LaunchActionType.BlankScreen, Value = 8 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("MinimizeAll"), ActionType = LaunchActionType.MinimizeAll, Value = 7 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("LockComputer"), ActionType = LaunchActionType.LockComputer, Value = 9 });
            }
            else //*************   WIN 10 ONLY
            {
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchApps"), ActionType = LaunchActionType.SwitchApps, Value = 16 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("TaskView"), ActionType = LaunchActionType.TaskView, Value = 20 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("ShowDesktop"), ActionType = LaunchActionType.ShowDesktop, Value = 21 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("SwitchDesktops"), ActionType = LaunchActionType.SwitchDesktops, Value = 17 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("NextTrack"), ActionType = LaunchActionType.NextTrack, Value = 31 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("PreviousTrack"), ActionType = LaunchActionType.PreviousTrack, Value = 32 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeUp"), ActionType = LaunchActionType.VolumeUp, Value = 33 });
                TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = Localization.GetLocalizedStringResource("VolumeDown"), ActionType = LaunchActionType.VolumeDown, Value = 34 });
            }
            // Last base count; all ten are now set, and RefreshDevices further down relies on them
            // when trimming.
            m_nLaunchActionSelections4FSwipeRightBaseCount = TouchpadProperties.LaunchActionSelections4FSwipeRight.Count;

            // Each entry's Value equals its position (0 to 3). That lets TouchGuardValue be used
            // directly as an index into this list in LoadSettingsFromCurrentDevice and
            // OnTouchGuardValueChanged, so reordering the entries would change which option a
            // stored number selects.
            TouchpadProperties.TouchGuardSelections = new System.Collections.ObjectModel.ObservableCollection<TouchGuardOptionItem>();
            TouchpadProperties.TouchGuardSelections.Add(new TouchGuardOptionItem() { Text = Localization.GetLocalizedStringResource("TouchGuardOption_None"), ActionType = TouchGuardOptionType.None, Value = 0 });
            TouchpadProperties.TouchGuardSelections.Add(new TouchGuardOptionItem() { Text = Localization.GetLocalizedStringResource("TouchGuardOption_Strong"), ActionType = TouchGuardOptionType.Strong, Value = 1 });
            TouchpadProperties.TouchGuardSelections.Add(new TouchGuardOptionItem() { Text = Localization.GetLocalizedStringResource("TouchGuardOption_Stronger"), ActionType = TouchGuardOptionType.Stronger, Value = 2 });
            TouchpadProperties.TouchGuardSelections.Add(new TouchGuardOptionItem() { Text = Localization.GetLocalizedStringResource("TouchGuardOption_Strongest"), ActionType = TouchGuardOptionType.Strongest, Value = 3 });

            // Fills the view model from the active device now, while no change handler is
            // registered yet.
            RefreshDevices();

            // The version strings are static members of GPSettings and are assigned to the text
            // blocks only here, so later RefreshDevices calls do not update them.
            TextBlock_DriverVersion.Text = GPSettings.strDriverVersion;
            TextBlock_FirmwareVersion.Text = GPSettings.strFirmwareVersion;

            // The pointer speed range goes through view-model properties, while the two scroll
            // sliders below get their limits set directly on the controls.
            TouchpadProperties.PointerSpeedTickMin = GPSettings.MotionSpeed_Min;
            TouchpadProperties.PointerSpeedTickMax = GPSettings.MotionSpeed_Max;
            SliderPointerSpeed.TickFrequency = GPSettings.MotionSpeed_Freq;

            // Step of 1 between ticks across the pan speed range. Both scroll sliders get the same
            // minimum and maximum and are bound to the one ScrollSpeedValue.
            Slider1FScrollSpeedSetting.TickFrequency = 1;
            Slider1FScrollSpeedSetting.Minimum = GPSettings.PanSpeed_Min;
            Slider1FScrollSpeedSetting.Maximum = GPSettings.PanSpeed_Max;

            SliderScrollSpeedSetting.TickFrequency = 1;
            SliderScrollSpeedSetting.Minimum = GPSettings.PanSpeed_Min;
            SliderScrollSpeedSetting.Maximum = GPSettings.PanSpeed_Max;

            // register event only after all controls have been loaded
            // when the event is registered, settings will be automatically applied when changed
            PropertyChangedHandler props = new PropertyChangedHandler(TouchpadProperties);

            // RegisterHandler takes a lambda naming the property and the callback for it. The four
            // OS flags were assigned before this registration.
            props.RegisterHandler(() => TouchpadProperties.IsWin10, OnIsWin10Changed);
            props.RegisterHandler(() => TouchpadProperties.IsWinPTP, OnIsWinPTPChanged);
            props.RegisterHandler(() => TouchpadProperties.IsWin81, OnIsWin81Changed);
            props.RegisterHandler(() => TouchpadProperties.IsWin7, OnIsWin7Changed);
            //Section 1
            //General Settings
            props.RegisterHandler(() => TouchpadProperties.IsDisableTPWhenUSBOn, OnIsDisableTPWhenUSBOnChanged);
            // Tray icon and USB-disable flags each go through the usual compare, stop watcher,
            // write and restart watcher cycle.
            props.RegisterHandler(() => TouchpadProperties.IsShowTrayIcon, OnIsShowTrayIconChanged);
            //GP vs PTP option
            props.RegisterHandler(() => TouchpadProperties.IsPTPModeOn, OnIsPTPModeOnChanged);
            //Touch Pad Entire function On/Off
            props.RegisterHandler(() => TouchpadProperties.IsTouchpadOn, OnIsTouchpadOnChanged);

            //Section 2
            //Tap Part
            props.RegisterHandler(() => TouchpadProperties.PointerSpeedValue, OnPointerSpeedValueChanged);
            // Tap-to-click maps to the device's one-finger tap flag.
            props.RegisterHandler(() => TouchpadProperties.IsTapToClickOn, OnIsTapToClickOnChanged);

            // Registered, but its handler takes no action.
            props.RegisterHandler(() => TouchpadProperties.IsTapDragLockOn, OnIsTapDragLockOnChanged);

            //Touch Guard
            props.RegisterHandler(() => TouchpadProperties.TouchGuardValue, OnTouchGuardValueChanged);
            // Registered, but its handler takes no action; touch guard writes happen only through
            // the selected option item.
            props.RegisterHandler(() => TouchpadProperties.IsTouchGuardOn, OnIsTouchGuardOnChanged);
            // This is the handler that writes the touch guard level; TouchGuardValue only feeds
            // it.
            props.RegisterHandler(() => TouchpadProperties.SelectedTouchGuardOptionItem, OnSelectedTouchGuardOptionItemChanged);
            //Scroll Part
            props.RegisterHandler(() => TouchpadProperties.IsInertialMotionOn, OnIsInertialMotionOnChanged);
            // Registered, but its handler takes no action, like the inertial motion switch above
            // it.
            props.RegisterHandler(() => TouchpadProperties.InertialMotionDistanceValue, OnInertialMotionDistanceValueChanged);

            // Edge motion is written to the device's inertial movement flag.
            props.RegisterHandler(() => TouchpadProperties.IsEdgeMotionOn, OnIsEdgeMotionOnChanged);
            // Registered, but its handler takes no action, like the speed registration below.
            props.RegisterHandler(() => TouchpadProperties.IsEdgeMotionDragOn, OnIsEdgeMotionDragOnChanged);
            props.RegisterHandler(() => TouchpadProperties.EdgeMotionSpeedValue, OnEdgeMotionSpeedValueChanged);

            // Two-finger tap maps to the device's bEnable2FTaps.
            props.RegisterHandler(() => TouchpadProperties.Is2FTapToClickOn, OnIs2FTapToClickOnChanged);

            //1F
            props.RegisterHandler(() => TouchpadProperties.Is1FPanOn, OnIs1FPanOnChanged);
            // One-finger pan switch and its direction are written to separate device flags.
            props.RegisterHandler(() => TouchpadProperties.IsInvert1FScrollDirectionOn, OnIsInvert1FScrollDirectionOnChanged);
            //2F Setting
            props.RegisterHandler(() => TouchpadProperties.Is2FPanOn, OnIs2FPanOnChanged);
            // Two-finger pan switch and its direction are written to separate device flags.
            props.RegisterHandler(() => TouchpadProperties.IsInvert2FScrollDirectionOn, OnIsInvert2FScrollDirectionOnChanged);
            //Both IF and 2F setting
            props.RegisterHandler(() => TouchpadProperties.Is2FPanInertialOn, OnIs2FPanInertialOnChanged);
            // Inertial flags for one and two fingers are registered, though
            // LoadSettingsFromCurrentDevice does not fill them from the device.
            props.RegisterHandler(() => TouchpadProperties.Is1FPanInertialOn, OnIs1FPanInertialOnChanged);
            //Both 1F and 2F speed.
            //For .6 and earlier versions of APoint only 1F has speed; therefore both man be bound.
            props.RegisterHandler(() => TouchpadProperties.ScrollSpeedValue, OnScrollSpeedValueChanged);
           


            // Zoom and rotate write to bEnableZoom and bEnableRotate.
            props.RegisterHandler(() => TouchpadProperties.IsZoomOn, OnIsZoomOnChanged);
            // Rotate writes to bEnableRotate.
            props.RegisterHandler(() => TouchpadProperties.IsRotateOn, OnIsRotateOnChanged);

            //Section 3
            props.RegisterHandler(() => TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem, OnSelected3FingerPressGestureQuickLaunchItemChanged);
            // Each gesture selection has its own handler; they differ only in list, base count and
            // device fields.
            props.RegisterHandler(() => TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem, OnSelected3FingerSwipeUpGestureQuickLaunchItemChanged);
            // Swipe down writes n3FlickDownAction and its path.
            props.RegisterHandler(() => TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem, OnSelected3FingerSwipeDownGestureQuickLaunchItemChanged);
            // Swipe left writes n3FlickLeftAction and its path.
            props.RegisterHandler(() => TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem, OnSelected3FingerSwipeLeftGestureQuickLaunchItemChanged);
            // Swipe right writes n3FlickRightAction and its path.
            props.RegisterHandler(() => TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem, OnSelected3FingerSwipeRightGestureQuickLaunchItemChanged);

            //Section 4
            props.RegisterHandler(() => TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem, OnSelected4FingerPressGestureQuickLaunchItemChanged);
            // The 4-finger handlers write the n4 fields and their paths.
            props.RegisterHandler(() => TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem, OnSelected4FingerSwipeUpGestureQuickLaunchItemChanged);
            // Swipe down writes n4FlickDownAction and its path.
            props.RegisterHandler(() => TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem, OnSelected4FingerSwipeDownGestureQuickLaunchItemChanged);
            // Swipe left writes n4FlickLeftAction and its path.
            props.RegisterHandler(() => TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem, OnSelected4FingerSwipeLeftGestureQuickLaunchItemChanged);
            // Swipe right writes n4FlickRightAction and its path.
            props.RegisterHandler(() => TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem, OnSelected4FingerSwipeRightGestureQuickLaunchItemChanged);

            // Is3SwipeOn is loaded as n3FlicksAction != 0 and written back by OnIs3SwipeOn as
            // SwitchApps or DoNothing.
            props.RegisterHandler(() => TouchpadProperties.Is3SwipeOn, OnIs3SwipeOn);
        }

        /// <summary>
        /// Selects the About tab and forces a layout pass, then clears bActivateAboutTab so a later
        /// Window_Loaded does not jump there again.
        /// </summary>
        public void ActivateAboutTab()
        {
            // Setting SelectedItem to the tab item itself works whatever its index is.
            TabControlMenu.SelectedItem = TabItemAbout;
            TabControlMenu.UpdateLayout();
            bActivateAboutTab = false;
        }

        /// <summary>
        /// Unlike ActivateAboutTab, this leaves bActivateAboutTab as it is.
        /// </summary>
        public void ActivateGeneralTab()
        {
            TabControlMenu.SelectedItem = TabItemGeneralSettings;
            TabControlMenu.UpdateLayout();
        }
        #endregion
        
        /// <summary>
        /// Starts both registry watchers, hides video buttons whose files are missing, renders
        /// every tab once, and finally honours bActivateAboutTab. Because the watchers start here
        /// rather than in the constructor, registry events can call RefreshDevices only once the
        /// window has loaded.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Tree watcher first; ClearRegWatch and SetRegWatch keep replacing it later.
            SetRegWatch();
            // Value watcher for the enabled status; nothing restarts it after this.
            SetRegWatchTouchpadEnabled();
            
            // Video paths are this folder plus a relative Data\Avi path. PlayVideo passes only the
            // relative part to VideoWindow.
            string applicationPath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);

            //for each video, if file is not found, hide the button                
            if (!File.Exists(applicationPath + @"\Data\Avi\TouchGuard.avi"))
            {
                // Hidden rather than Collapsed, so the layout keeps the button's space.
                Image_PlayVideo_TouchGuard.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\InertialScroll.avi"))
            {
                // One-finger scroll video button.
                Image_PlayVideo_Scroll_1F.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\2InertialScroll.avi"))
            {
                // Two-finger scroll video button.
                Image_PlayVideo_Scroll_2F.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\TwistRotate.avi"))
            {
                Image_PlayVideo_Rotate.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\PinchZoom.avi"))
            {
                Image_PlayVideo_Zoom.Visibility = System.Windows.Visibility.Hidden;
            }
            // This button is controlled through the view model rather than a control's Visibility.
            // It defaults to true and is cleared when its file is missing.
            TouchpadProperties.ShowUSBMouseVideo = true;
            if (!File.Exists(applicationPath + @"\Data\Avi\DisableUSBMouse.avi"))
            {
                TouchpadProperties.ShowUSBMouseVideo = false;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\GPTapping.avi"))
            {
                Image_PlayVideo_Tapping.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\InertialMovement_Dragging.avi"))
            {
                Image_PlayVideo_EdgeMotion.Visibility = System.Windows.Visibility.Hidden;
            }            
            if (!File.Exists(applicationPath + @"\Data\Avi\3Tap_Cortana.avi"))
            {
                Image_PlayVideo_ThreePress.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\3Flick_3F_Swipe.avi"))
            {
                // Two buttons share the 3-finger swipe video, so both hide together.
                Image_PlayVideo_ThreeSwipe.Visibility = System.Windows.Visibility.Hidden;
                Image_PlayVideo_ThreeSwipeCheck.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\4Tap_Action_Center.avi"))
            {
                Image_PlayVideo_FourPress.Visibility = System.Windows.Visibility.Hidden;
            }
            if (!File.Exists(applicationPath + @"\Data\Avi\4FingerFlick_h_Talnevel.avi"))
            {
                Image_PlayVideo_FourSwipe.Visibility = System.Windows.Visibility.Hidden;
                // Two buttons share the 4-finger swipe video, so both hide together.
                Image_PlayVideo_FourSwipeCheck.Visibility = System.Windows.Visibility.Hidden;
            }
            
            //TalneVel changes sections on UI by where PTP and GP buttons are located
            //if UI is loaded on About Tab ti removes partial hidden bits from other tabs
            //This for-loop is quick hack to cycle through the UI tabs so all sections are rendered
            //then  allows UI to force active tab to the one selected            
            for (int nIndex = TabControlMenu.Items.Count - 1; nIndex >= 0; nIndex--)
            {
                // Walks from the last tab down to index 0, forcing a layout pass on each. Example:
                // with five tabs it selects 4, 3, 2, 1 and then 0, ending on the first tab.
                TabControlMenu.SelectedIndex = nIndex;
                TabControlMenu.UpdateLayout();
            }         
            
            // Set by the caller before the window loads; ActivateAboutTab clears it again.
            if (bActivateAboutTab)
            {
                ActivateAboutTab();
            }

        }

        /// <summary>
        /// Builds a value-level watcher for three named values under two subkeys, and returns at
        /// once if registryWatcher is already set. It stores into the same registryWatcher field as
        /// SetRegWatch, so ClearRegWatch stops whichever of the two was started last.
        /// </summary>
        void SetRegWatch2()
        {
            // Relative to HKEY_CURRENT_USER for the existence test. The WQL query addresses the
            // same key under HKEY_USERS and the user's SID.
            const string keyPath = "SOFTWARE\\Veltafen\\Apoint";
            if (registryWatcher != null)
            {
                return;
            }

            try
            {
                RegistryKey regKeyApoint = null;
                // The current user's SID (wi.User.Value) forms the first path segment.
                // HKEY_CURRENT_USER corresponds to HKEY_USERS\<SID>, and WMI registry events
                // cannot watch HKEY_CURRENT_USER directly.
                WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
                regKeyApoint = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                // When the key is missing, no watcher is created and registryWatcher stays null.
                if (regKeyApoint == null)
                {
                    return;
                }

                // Inside WQL string literals a backslash must be doubled. keyPath's backslashes
                // are therefore doubled, and the separators in the format string are written as
                // four backslashes in C#, which become two in the query. Example: a keyPath of A\B
                // becomes A\\B in the query text.
                WqlEventQuery query = new WqlEventQuery(
                                string.Format(
                                 "SELECT * FROM RegistryValueChangeEvent WHERE Hive='HKEY_USERS' AND ((KeyPath='{0}\\\\{1}\\\\Other'" +
                                        "AND(ValueName = 'TouchPadOnOffStatus' OR ValueName = 'TrayIcon'))" +
                                        "OR (KeyPath='{0}\\\\{1}\\\\Tapping' AND ValueName = 'Tapping') )",
                                 wi.User.Value, keyPath.Replace(@"\", @"\\")
                               ));

                // Events from this query go to the same RefreshDevices handler as the tree
                // watcher.
                registryWatcher = new ManagementEventWatcher(query);
                registryWatcher.EventArrived += new EventArrivedEventHandler(RegistryWatchHandleEvent);
                registryWatcher.Start();
           }
           catch (ManagementException)
           {
           }
        }

        /// <summary>
        /// Starts a RegistryTreeChangeEvent watcher on the settings key and everything below it. If
        /// the key cannot be opened, it returns before any watcher is built. A ManagementException
        /// from building or starting it is swallowed, leaving no running watcher.
        /// </summary>
        void SetRegWatch()
        {
            const string keyPath = "SOFTWARE\\Veltafen\\Apoint";
            try
            {
                RegistryKey regKeyApoint = null;
                WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
                // The key is opened only to test that it exists and is closed right after; the
                // watcher itself goes through WMI, not this handle.
                regKeyApoint = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                if (regKeyApoint == null)
                {
                    return;
                }
                regKeyApoint.Close();

                // Rootpath makes the event fire for a change anywhere in the subtree, not only for
                // named values.
                WqlEventQuery query = new WqlEventQuery(
                                string.Format(
                                 "SELECT * FROM RegistryTreeChangeEvent WHERE Hive='HKEY_USERS' AND Rootpath='{0}\\\\{1}'",
                      wi.User.Value, keyPath.Replace(@"\", @"\\")
                               ));

                // Assigns a new watcher without stopping a previous one, so each call must follow
                // a ClearRegWatch, as the settings handlers do. At Window_Loaded the field is
                // still null.
                registryWatcher = new ManagementEventWatcher(query);
                registryWatcher.EventArrived += new EventArrivedEventHandler(RegistryWatchHandleEvent);
                // From here on, any change under the key raises RegistryWatchHandleEvent on a WMI
                // thread.
                registryWatcher.Start();
            }
            catch (ManagementException)
            {
            }
        }

        /// <summary>
        /// Stops, disposes, then nulls the watcher, so a second call does nothing and SetRegWatch
        /// can create a fresh one. It runs before every device write and in Window_Closing.
        /// </summary>
        void ClearRegWatch()
        {
            if (registryWatcher != null)
            {
                registryWatcher.Stop();
                registryWatcher.Dispose();
                registryWatcher = null;
            }
        }

        /// <summary>
        /// WMI raises EventArrived on a background thread. Invoke blocks that thread until
        /// RefreshDevices has finished on the UI thread, where the view model and its bound
        /// collections can be changed.
        /// </summary>
        void RegistryWatchHandleEvent(object sender, EventArrivedEventArgs e)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                   new Action(() =>
                                   {
                                       RefreshDevices();
                                   }));

        }

        /// <summary>
        /// Watches only the TouchpadEnabledStatus value under the Other subkey. It uses its own
        /// field and handler, so the tree watcher's stop and restart cycles do not affect it.
        /// </summary>
        void SetRegWatchTouchpadEnabled()
        {
            const string keyPath = "SOFTWARE\\Veltafen\\Apoint";
            try
            {
                RegistryKey regKeyApoint = null;
                WindowsIdentity wi = System.Security.Principal.WindowsIdentity.GetCurrent();
                regKeyApoint = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                // A missing key means no watcher is created, and later status changes are not
                // picked up while the window is open.
                if (regKeyApoint == null)
                {
                    return;
                }

                // Same SID and backslash doubling as SetRegWatch; the only difference is the
                // value-name filter.
                WqlEventQuery query = new WqlEventQuery(
                                string.Format(
                                 "SELECT * FROM RegistryValueChangeEvent WHERE Hive='HKEY_USERS' AND ((KeyPath='{0}\\\\{1}\\\\Other'" +
                                        "AND(ValueName = 'TouchpadEnabledStatus' )))",
                      wi.User.Value, keyPath.Replace(@"\", @"\\")
                               ));

                // Failures while building or starting raise ManagementException, which the catch
                // below ignores.
                registryWatcherTouchpadEnabled = new ManagementEventWatcher(query);
                registryWatcherTouchpadEnabled.EventArrived += new EventArrivedEventHandler(RegistryWatchTouchpadEnabledHandleEvent);
                registryWatcherTouchpadEnabled.Start();
            }
            catch (ManagementException)
            {
            }
        }

        /// <summary>
        /// Stops this watcher but keeps the instance; called from Window_Closing.
        /// </summary>
        void ClearRegWatchTouchpadEnabled()
        {
            if (registryWatcherTouchpadEnabled != null)
            {
                registryWatcherTouchpadEnabled.Stop();
            }
        }

        /// <summary>
        /// Copies bTouchpadEnabledStatus from the already selected device into the view model on
        /// the UI thread. It does not call gpSettings.Refresh; it shows whatever that field holds
        /// at the moment the event arrives.
        /// </summary>
        void RegistryWatchTouchpadEnabledHandleEvent(object sender, EventArrivedEventArgs e)
        {
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                                   new Action(() =>
                                   {
                                       TouchpadProperties.IsTouchpadEnabled = gpSettings.currentTPDeviceSelected.bTouchpadEnabledStatus;
                                   }));

        }

        /// <summary>
        /// gpSettings.Refresh returns the active device index. A negative result skips loading, so
        /// the controls keep the values they showed before. Called from the constructor and from
        /// every registry tree event.
        /// </summary>
        public void RefreshDevices()
        {
            int activeIndex = 0;
            activeIndex = gpSettings.Refresh();

            // Index 0 is a valid device, so only negative values skip the load.
            if (activeIndex >= 0)
            {
                LoadSettingsFromCurrentDevice();
            }
        }

        /// <summary>
        /// Copies every stored setting of currentTPDeviceSelected into the view model, then
        /// rebuilds each gesture list's custom tail and selection. Notifications stay off
        /// throughout and are turned on only at the end, with IsTouchpadEnabled assigned after
        /// that.
        /// </summary>
        private void LoadSettingsFromCurrentDevice()
        {
            // Set false before any assignment, so the whole fill happens with
            // UseNotifyPropertyChanged off; the matching true comes near the end of the method.
            TouchpadProperties.UseNotifyPropertyChanged = false;
            TouchpadProperties.IsShowTrayIcon = gpSettings.currentTPDeviceSelected.bShowTrayIcon;
            TouchpadProperties.IsDisableTPWhenUSBOn = gpSettings.currentTPDeviceSelected.bDisabledForUSB;
            // Read on every system, even though OnIsPTPModeOnChanged writes it back only when
            // IsWinPTP is true.
            TouchpadProperties.IsPTPModeOn = gpSettings.currentTPDeviceSelected.bEnablePTPMode;
            TouchpadProperties.IsTouchpadOn = gpSettings.currentTPDeviceSelected.bEnableTouchpad;

            TouchpadProperties.PointerSpeedValue = gpSettings.currentTPDeviceSelected.nPointingSpeed;
            TouchpadProperties.IsTapToClickOn = gpSettings.currentTPDeviceSelected.bEnable1FTaps;

            // The view model's edge motion flag is paired with the device's inertial movement
            // flag, the same pair OnIsEdgeMotionOnChanged writes.
            TouchpadProperties.IsEdgeMotionOn = gpSettings.currentTPDeviceSelected.bEnableInertialMovement;

            TouchpadProperties.Is1FPanOn = gpSettings.currentTPDeviceSelected.bEnable1FScroll;
            TouchpadProperties.IsInvert1FScrollDirectionOn = gpSettings.currentTPDeviceSelected.bInvert1FScrollDirection;

            TouchpadProperties.Is2FPanOn = gpSettings.currentTPDeviceSelected.bEnable2FScroll;
            // One ScrollSpeedValue drives both scroll sliders.
            TouchpadProperties.ScrollSpeedValue = gpSettings.currentTPDeviceSelected.nScrollSpeedSetting;
            TouchpadProperties.IsInvert2FScrollDirectionOn = gpSettings.currentTPDeviceSelected.bInvert2FScrollDirection;
            TouchpadProperties.IsZoomOn = gpSettings.currentTPDeviceSelected.bEnableZoom;
            TouchpadProperties.IsRotateOn = gpSettings.currentTPDeviceSelected.bEnableRotate;
            TouchpadProperties.Is2FTapToClickOn = gpSettings.currentTPDeviceSelected.bEnable2FTaps;

            // TouchGuardValue is set first because the next line uses it as an index.
            TouchpadProperties.TouchGuardValue = gpSettings.currentTPDeviceSelected.nTouchGuardSetting;
            // Indexes by the stored value, so nTouchGuardSetting must be 0 to 3; any other value
            // throws ArgumentOutOfRangeException here.
            TouchpadProperties.SelectedTouchGuardOptionItem = TouchpadProperties.TouchGuardSelections[TouchpadProperties.TouchGuardValue];

            // if a custom application was loaded
            // then clear previously added list items                        
            while (m_nLaunchActionSelections3FPressBaseCount < TouchpadProperties.LaunchActionSelections3FPress.Count)
            {
                // Removes from the end until Count equals the base count. Example: a list of 6
                // with base 5 loses index 5 and stops, so an entry left by an earlier load or pick
                // is gone before the search below.
                TouchpadProperties.LaunchActionSelections3FPress.RemoveAt(TouchpadProperties.LaunchActionSelections3FPress.Count - 1);
            }
            // The first entry whose Value equals the stored action wins and the loop breaks. If
            // none matches, the selection keeps whatever it held before.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FPress)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n3PressAction)
                {
                    // A stored application shows up as a named entry instead of the generic
                    // LaunchApplication one.
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        // The display text is the stored path's file name without extension; for
                        // example, a path ending in tool.exe shows tool.
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3PressActionPath);
                        // Appended at the index equal to the base count, right after the trimmed
                        // defaults, with Value 6.
                        TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        // Last() is the entry just appended, so the combo box shows the
                        // application name.
                        TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FPress.Last();
                    }
                    else
                    {
                        // Any non-application match is selected as is.
                        TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = item;
                    }
                    // The break also stops enumeration right after the Add above, since changing
                    // the collection while the foreach continued would throw.
                    break;
                }
            }

            while (m_nLaunchActionSelections3FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeUp.Count)
            {
                // Trims the 3-finger swipe-up list back to its base count.
                TouchpadProperties.LaunchActionSelections3FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeUp.Count - 1);
            }
            // Same match-and-select pass for 3-finger swipe up. None of its default entries has
            // ActionType LaunchApplication, so a match selects the default entry itself.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeUp)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n3FlickUpAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickUpActionPath);
                        TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeUp.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections3FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeDown.Count)
            {
                // Trims the 3-finger swipe-down list back to its base count.
                TouchpadProperties.LaunchActionSelections3FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeDown.Count - 1);
            }
            // Match-and-select for 3-finger swipe down against n3FlickDownAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeDown)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n3FlickDownAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickDownActionPath);
                        TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeDown.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections3FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count)
            {
                // Trims the 3-finger swipe-left list back to its base count.
                TouchpadProperties.LaunchActionSelections3FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count - 1);
            }
            // Match-and-select for 3-finger swipe left against n3FlickLeftAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeLeft)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n3FlickLeftAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath);
                        TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeLeft.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections3FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeRight.Count)
            {
                // Trims the 3-finger swipe-right list back to its base count.
                TouchpadProperties.LaunchActionSelections3FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeRight.Count - 1);
            }
            // Match-and-select for 3-finger swipe right against n3FlickRightAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeRight)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n3FlickRightAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickRightActionPath);
                        TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeRight.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }
            // Any non-zero stored value turns the switch on; zero turns it off.
            TouchpadProperties.Is3SwipeOn = gpSettings.currentTPDeviceSelected.n3FlicksAction != 0;

            // if a custom application was loaded
            // then clear previously added list items                        
            while (m_nLaunchActionSelections4FPressBaseCount < TouchpadProperties.LaunchActionSelections4FPress.Count)
            {
                // Trims the 4-finger press list to 5 or 6 entries, depending on whether
                // OpenCharmBar was added.
                TouchpadProperties.LaunchActionSelections4FPress.RemoveAt(TouchpadProperties.LaunchActionSelections4FPress.Count - 1);
            }
            // Match-and-select for 4-finger press. On 6.3 the LaunchApplication match is at index
            // 5, and a named custom entry goes to index 6.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FPress)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n4PressAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4PressActionPath);
                        TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FPress.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections4FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeUp.Count)
            {
                // Trims the 4-finger swipe-up list back to its base count.
                TouchpadProperties.LaunchActionSelections4FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeUp.Count - 1);
            }
            // Match-and-select for 4-finger swipe up against n4FlickUpAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeUp)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n4FlickUpAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickUpActionPath);
                        TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeUp.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections4FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeDown.Count)
            {
                // Trims the 4-finger swipe-down list back to its base count.
                TouchpadProperties.LaunchActionSelections4FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeDown.Count - 1);
            }
            // Match-and-select for 4-finger swipe down against n4FlickDownAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeDown)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n4FlickDownAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickDownActionPath);
                        TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeDown.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections4FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count)
            {
                // Trims the 4-finger swipe-left list back to its base count.
                TouchpadProperties.LaunchActionSelections4FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count - 1);
            }
            // Match-and-select for 4-finger swipe left against n4FlickLeftAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeLeft)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n4FlickLeftAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath);
                        TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeLeft.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            while (m_nLaunchActionSelections4FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeRight.Count)
            {
                // Trims the 4-finger swipe-right list back to its base count.
                TouchpadProperties.LaunchActionSelections4FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeRight.Count - 1);
            }
            // Match-and-select for 4-finger swipe right against n4FlickRightAction.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeRight)
            {
                if (item.Value == gpSettings.currentTPDeviceSelected.n4FlickRightAction)
                {
                    if (item.ActionType == LaunchActionType.LaunchApplication)
                    {
                        string strName = Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickRightActionPath);
                        TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 6 });
                        TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeRight.Last();
                    }
                    else
                    {
                        TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = item;
                    }
                    break;
                }
            }

            // Notifications come back on only after every list and selection is settled.
            TouchpadProperties.UseNotifyPropertyChanged = true;
            // Assigned after notifications are back on, unlike every value above; the
            // enabled-status watcher updates the same property later.
            TouchpadProperties.IsTouchpadEnabled = gpSettings.currentTPDeviceSelected.bTouchpadEnabledStatus;
        }

        /// <summary>
        /// Registered for IsWin10 but takes no action; the three OS flag handlers below are the
        /// same.
        /// </summary>
        private void OnIsWin10Changed(object obj)
        {

        }
        private void OnIsWinPTPChanged(object obj)
        {

        }
        private void OnIsWin81Changed(object obj)
        {

        }
        private void OnIsWin7Changed(object obj)
        {
            
        }

        /// <summary>
        /// Writes only when the view model differs from the device. Right after
        /// LoadSettingsFromCurrentDevice the two match, so nothing is written.
        /// </summary>
        private void OnIsDisableTPWhenUSBOnChanged(object obj)
        {
            if (TouchpadProperties.IsDisableTPWhenUSBOn != gpSettings.currentTPDeviceSelected.bDisabledForUSB)
            {
                // Watcher stopped before the write and restarted after it, the bracket every
                // device write in this class uses.
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bDisabledForUSB = TouchpadProperties.IsDisableTPWhenUSBOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Same compare-and-write cycle for the tray icon flag.
        /// </summary>
        private void OnIsShowTrayIconChanged(object obj)
        {
            if (TouchpadProperties.IsShowTrayIcon != gpSettings.currentTPDeviceSelected.bShowTrayIcon)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bShowTrayIcon = TouchpadProperties.IsShowTrayIcon;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Returns before comparing on systems where IsWinPTP is false, so the device's PTP flag is
        /// then never changed from here.
        /// </summary>
        private void OnIsPTPModeOnChanged(object obj)
        {
            if (!TouchpadProperties.IsWinPTP)
                return;
            
            if (TouchpadProperties.IsPTPModeOn != gpSettings.currentTPDeviceSelected.bEnablePTPMode)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnablePTPMode = TouchpadProperties.IsPTPModeOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Confirms before switching the touchpad off, then writes the flag with the watcher
        /// stopped.
        /// </summary>
        private void OnIsTouchpadOnChanged(object obj)
        {
            if (TouchpadProperties.IsTouchpadOn != gpSettings.currentTPDeviceSelected.bEnableTouchpad)
            {
                if (TouchpadProperties.IsTouchpadOn == false)
                {
                    // Asks for confirmation only when turning the touchpad off; turning it on
                    // needs none.
                    MessageBoxResult mSelection = MessageBox.Show(Localization.GetLocalizedStringResource("DisableTouchpadWarning"),
                                                            Localization.GetLocalizedStringResource("DisableTouchpadTitle"),
                                                            MessageBoxButton.OKCancel);
                    if (mSelection == MessageBoxResult.Cancel)
                    {
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        // The revert is queued at ContextIdle rather than done now, so this pass
                        // still stores false below. If the queued assignment raises this handler
                        // again, the comparison differs and true is written.
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            TouchpadProperties.IsTouchpadOn = true;
                        }));
                    }
                    else if (mSelection == MessageBoxResult.No)
                    {
                        TouchpadProperties.IsTouchpadOn = true;
                    }
                }

                // Reached for both answers; the stored value is whatever IsTouchpadOn holds at
                // this moment.
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnableTouchpad = TouchpadProperties.IsTouchpadOn;
                SetRegWatch();
            }
        }

         /// <summary>
         /// Compares and writes the pointer speed; the slider's range came from the GPSettings
         /// limits set in the constructor.
         /// </summary>
         private void OnPointerSpeedValueChanged(object obj)
        {
            if (TouchpadProperties.PointerSpeedValue != gpSettings.currentTPDeviceSelected.nPointingSpeed)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.nPointingSpeed = TouchpadProperties.PointerSpeedValue;
                SetRegWatch();
            }

        }

        /// <summary>
        /// Writes the one-finger tap flag when it differs.
        /// </summary>
        private void OnIsTapToClickOnChanged(object obj)
        {
            if (TouchpadProperties.IsTapToClickOn != gpSettings.currentTPDeviceSelected.bEnable1FTaps)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnable1FTaps = TouchpadProperties.IsTapToClickOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Writes the two-finger tap flag when it differs.
        /// </summary>
        private void OnIs2FTapToClickOnChanged(object obj)
        {
            if (TouchpadProperties.Is2FTapToClickOn != gpSettings.currentTPDeviceSelected.bEnable2FTaps)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnable2FTaps = TouchpadProperties.Is2FTapToClickOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Maps the numeric value to its list entry; it writes nothing itself. When the selection
        /// changes, OnSelectedTouchGuardOptionItemChanged is the handler registered for it and does
        /// the write. The inequality check keeps the two handlers from setting each other again
        /// once both agree.
        /// </summary>
        private void OnTouchGuardValueChanged(object obj)
        {
            if (TouchpadProperties.SelectedTouchGuardOptionItem != TouchpadProperties.TouchGuardSelections[TouchpadProperties.TouchGuardValue])
            {
                TouchpadProperties.SelectedTouchGuardOptionItem = TouchpadProperties.TouchGuardSelections[TouchpadProperties.TouchGuardValue];
            }
        }

        /// <summary>
        /// Registered, but takes no action.
        /// </summary>
        private void OnIsTouchGuardOnChanged(object obj)
        {

        }

        /// <summary>
        /// Writes the chosen entry's Value and mirrors it into TouchGuardValue. After that,
        /// TouchGuardSelections[TouchGuardValue] is the selected item, so OnTouchGuardValueChanged
        /// finds nothing to change. Example: choosing Stronger stores 2 and sets TouchGuardValue to
        /// 2.
        /// </summary>
        private void OnSelectedTouchGuardOptionItemChanged(object obj)
        {
            if (gpSettings.currentTPDeviceSelected.nTouchGuardSetting != TouchpadProperties.SelectedTouchGuardOptionItem.Value)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.nTouchGuardSetting = TouchpadProperties.SelectedTouchGuardOptionItem.Value;
                TouchpadProperties.TouchGuardValue = TouchpadProperties.SelectedTouchGuardOptionItem.Value;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Registered, but takes no action; the next three handlers are the same.
        /// </summary>
        private void OnIsTapDragLockOnChanged(object obj)
        {

        }

        private void OnIsInertialMotionOnChanged(object obj)
        {

        }

        
        private void OnInertialMotionDistanceValueChanged(object obj)
        {

        }

        /// <summary>
        /// Writes the edge motion switch into the device's inertial movement flag.
        /// </summary>
        private void OnIsEdgeMotionOnChanged(object obj)
        {
            if (TouchpadProperties.IsEdgeMotionOn != gpSettings.currentTPDeviceSelected.bEnableInertialMovement)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnableInertialMovement = TouchpadProperties.IsEdgeMotionOn;
                SetRegWatch();
            }
        }

        private void OnIsEdgeMotionDragOnChanged(object obj)
        {

        }

        private void OnEdgeMotionSpeedValueChanged(object obj)
        {

        }

        /// <summary>
        /// Writes the two-finger scroll switch when it differs.
        /// </summary>
        private void OnIs2FPanOnChanged(object obj)
        {
            if (TouchpadProperties.Is2FPanOn != gpSettings.currentTPDeviceSelected.bEnable2FScroll)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnable2FScroll = TouchpadProperties.Is2FPanOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Writes the one-finger scroll switch when it differs.
        /// </summary>
        private void OnIs1FPanOnChanged(object obj)
        {

            if (TouchpadProperties.Is1FPanOn != gpSettings.currentTPDeviceSelected.bEnable1FScroll)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnable1FScroll = TouchpadProperties.Is1FPanOn;
                SetRegWatch();
            }

        }

        /// <summary>
        /// Writes the one-finger scroll direction when it differs.
        /// </summary>
        private void OnIsInvert1FScrollDirectionOnChanged(object obj)
        {
            if (TouchpadProperties.IsInvert1FScrollDirectionOn != gpSettings.currentTPDeviceSelected.bInvert1FScrollDirection)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bInvert1FScrollDirection = TouchpadProperties.IsInvert1FScrollDirectionOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Writes the two-finger scroll direction when it differs.
        /// </summary>
        private void OnIsInvert2FScrollDirectionOnChanged(object obj)
        {
            if (TouchpadProperties.IsInvert2FScrollDirectionOn != gpSettings.currentTPDeviceSelected.bInvert2FScrollDirection)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bInvert2FScrollDirection = TouchpadProperties.IsInvert2FScrollDirectionOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Compares against the device's 2F inertial flag, which LoadSettingsFromCurrentDevice does
        /// not copy into the view model.
        /// </summary>
        private void OnIs2FPanInertialOnChanged(object obj)
        {
            if (TouchpadProperties.Is2FPanInertialOn != gpSettings.currentTPDeviceSelected.bEnable2FInertialScroll)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnable2FInertialScroll = TouchpadProperties.Is2FPanInertialOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Same cycle for the one-finger inertial flag.
        /// </summary>
        private void OnIs1FPanInertialOnChanged(object obj)
        {
            if (TouchpadProperties.Is1FPanInertialOn != gpSettings.currentTPDeviceSelected.bEnable1FInertialScroll)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnable1FInertialScroll = TouchpadProperties.Is1FPanInertialOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// One handler serves both scroll sliders, since both bind to ScrollSpeedValue.
        /// </summary>
        private void OnScrollSpeedValueChanged(object obj)
        {
            if (TouchpadProperties.ScrollSpeedValue != gpSettings.currentTPDeviceSelected.nScrollSpeedSetting)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.nScrollSpeedSetting = TouchpadProperties.ScrollSpeedValue;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Writes the rotate flag when it differs.
        /// </summary>
        private void OnIsRotateOnChanged(object obj)
        {
            if (TouchpadProperties.IsRotateOn != gpSettings.currentTPDeviceSelected.bEnableRotate)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnableRotate = TouchpadProperties.IsRotateOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Writes the zoom flag when it differs.
        /// </summary>
        private void OnIsZoomOnChanged(object obj)
        {
            if (TouchpadProperties.IsZoomOn != gpSettings.currentTPDeviceSelected.bEnableZoom)
            {
                ClearRegWatch();
                gpSettings.currentTPDeviceSelected.bEnableZoom = TouchpadProperties.IsZoomOn;
                SetRegWatch();
            }
        }

        /// <summary>
        /// Takes no action.
        /// </summary>
        private void OnIs3FSwipeOnChanged(object obj)
        {
        }

        private void OnIs3FPressOnChanged(object obj)
        {

        }

        /// <summary>
        /// Stores the 3-finger press action chosen in the combo box. A non-application choice trims
        /// any custom entry and stores the action with an empty path. An application choice opens
        /// the file dialog every time, even when LaunchApplication is already stored. OK replaces
        /// the custom entry with one named after the chosen file; cancel restores the previous
        /// state. The registry tree watcher stays stopped for the whole method.
        /// </summary>
        private void OnSelected3FingerPressGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // Stopped first so no registry event can call RefreshDevices, and with it rebuild this
            // list, while the dialog is open or the values are written.
            ClearRegWatch();
            // Off while this method changes the list and the selection; the normal exit turns it
            // back on near the end.
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            // The selected ActionType as an int, compared with the stored action to detect a real
            // change.
            nLastActionValue = (int)TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem.ActionType;
            // Example: stored action MinimizeAll and the user picks MinimizeAll again, so both
            // tests fail and nothing is written. Picking LaunchApplication always enters, because
            // choosing a new file is itself a change.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n3PressAction) ||
                (TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // The dialog is seeded only from a path that still exists; a stale path
                        // leaves both seeds empty.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3PressActionPath))
                        {
                            // Example: a stored path C:\Tools\App\run.exe gives InitialDirectory
                            // C:\Tools\App and FileName App.
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str3PressActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Modal: execution waits here until the dialog closes, with the watcher
                        // still stopped.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        // ShowDialog returns bool?, and a null result is handled like cancel.
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Any earlier custom entry is dropped first, so at most one follows
                            // the defaults.
                            while (m_nLaunchActionSelections3FPressBaseCount < TouchpadProperties.LaunchActionSelections3FPress.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FPress.RemoveAt(TouchpadProperties.LaunchActionSelections3FPress.Count - 1);
                            }
                            // Entries created by a pick carry Value 255. The stored action below
                            // comes from ActionType, not Value.
                            TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            // The custom entry becomes the selection, so its ActionType is what
                            // gets written after the try block.
                            TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FPress.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections3FPressBaseCount < TouchpadProperties.LaunchActionSelections3FPress.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FPress.RemoveAt(TouchpadProperties.LaunchActionSelections3FPress.Count - 1);
                            }
                            // Looks for the entry matching the stored action to put the previous
                            // choice back.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections3FPress)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n3PressAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        // A previously stored application is shown again only if
                                        // its file still exists. Otherwise the selection falls
                                        // back to DoNothing at index 0, and strDstPath stays
                                        // empty, so the path is cleared below.
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3PressActionPath))
                                        {
                                            // strDstPath keeps the old path, so the write after
                                            // the try block stores it unchanged.
                                            strDstPath = gpSettings.currentTPDeviceSelected.str3PressActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3PressActionPath);
                                            TouchpadProperties.LaunchActionSelections3FPress.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FPress.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FPress.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The previous action was not an application. The combo
                                        // box is pointed back at it through the dispatcher,
                                        // notifications are turned on and the watcher restarted,
                                        // and the early return skips the write, so the stored
                                        // action stays as it was.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        // Queued at ContextIdle instead of assigned now, so the
                                        // selection change runs after the current one has finished
                                        // being handled.
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch(Exception excep)
                    {
                        // Any exception from the path checks or the dialog clears the stored path
                        // first.
                        gpSettings.currentTPDeviceSelected.str3PressActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Index 1 is the entry after DoNothing: BlankScreen below Windows 10,
                            // Cortana on Windows 10. Execution then continues to the write below
                            // with an empty strDstPath.
                            TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FPress[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections3FPressBaseCount < TouchpadProperties.LaunchActionSelections3FPress.Count)
                    {
                        // For a non-application action, any custom entry is removed so only the
                        // defaults remain.
                        TouchpadProperties.LaunchActionSelections3FPress.RemoveAt(TouchpadProperties.LaunchActionSelections3FPress.Count - 1);
                    }
                }
                // strDstPath is empty unless a file was picked or an existing one kept, so
                // choosing any other action clears the stored path.
                gpSettings.currentTPDeviceSelected.str3PressActionPath = strDstPath;
                // The stored action is the selection's ActionType as an int; in the cancel branch
                // that may be DoNothing, from First().
                gpSettings.currentTPDeviceSelected.n3PressAction = (int)TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            // Watcher restarted only after both device fields are written.
            SetRegWatch();
        }

        /// <summary>
        /// Same flow as the 3-finger press handler, applied to the 3-finger swipe-up list, its base
        /// count and the n3FlickUpAction and str3FlickUpActionPath fields. None of this list's
        /// defaults is LaunchApplication, so the file-dialog branch runs only when the selected
        /// entry has that ActionType.
        /// </summary>
        private void OnSelected3FingerSwipeUpGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // Stopped before the null check as well; the early return for a null selection ends
            // the method with no restart.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            // Compared with n3FlickUpAction, the field this handler writes.
            nLastActionValue = (int)TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem.ActionType;
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n3FlickUpAction) ||
                (TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // The dialog is seeded from the stored swipe-up path only if that file
                        // exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickUpActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str3FlickUpActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;
                        
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        // Only an explicit OK stores a new path.
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // With 9 Windows 10 defaults, the new entry lands at index 9 after
                            // this trim.
                            while (m_nLaunchActionSelections3FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeUp.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeUp.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeUp.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections3FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeUp.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeUp.Count - 1);
                            }
                            // Restores the previous swipe-up choice from the stored action.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections3FSwipeUp)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n3FlickUpAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {                                        
                                        // A vanished file sends the selection to DoNothing and
                                        // leaves the path empty.
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickUpActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str3FlickUpActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickUpActionPath);
                                            TouchpadProperties.LaunchActionSelections3FSwipeUp.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeUp.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeUp.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The previous action is reselected later through the
                                        // dispatcher, and the early return keeps n3FlickUpAction
                                        // unchanged.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // The path is cleared before the fallback selection is queued.
                        gpSettings.currentTPDeviceSelected.str3FlickUpActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Index 1 is BlankScreen below Windows 10 and SwitchApps on Windows
                            // 10.
                            TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeUp[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections3FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeUp.Count)
                    {
                        // Choosing a built-in action drops the custom entry.
                        TouchpadProperties.LaunchActionSelections3FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeUp.Count - 1);
                    }
                }

                // Empty unless a file was chosen or kept.
                gpSettings.currentTPDeviceSelected.str3FlickUpActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n3FlickUpAction = (int)TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem.ActionType;
            }

            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// Swipe-down version of the same flow, using m_nLaunchActionSelections3FSwipeDownBaseCount
        /// and the n3FlickDownAction and str3FlickDownActionPath fields.
        /// </summary>
        private void OnSelected3FingerSwipeDownGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // No registry tree event can rebuild the list while this runs.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem.ActionType;

            // Enters on a changed action or on any LaunchApplication choice.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n3FlickDownAction) ||
                (TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // The stored swipe-down path seeds the dialog only if it still exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickDownActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str3FlickDownActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;
                        
                        // The dialog blocks here; the watcher stays stopped.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Trims back to 4 or 9 before the single custom entry is appended.
                            while (m_nLaunchActionSelections3FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeDown.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeDown.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                            TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeDown.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections3FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeDown.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeDown.Count - 1);
                            }
                            // Searches by Value against the stored swipe-down action.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections3FSwipeDown)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n3FlickDownAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickDownActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str3FlickDownActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickDownActionPath);
                                            TouchpadProperties.LaunchActionSelections3FSwipeDown.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeDown.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeDown.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // Non-application fallback: the previous entry is
                                        // reselected later and the method returns without writing.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored swipe-down path.
                        gpSettings.currentTPDeviceSelected.str3FlickDownActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Queued fallback to index 1, the entry after DoNothing.
                            TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeDown[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections3FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeDown.Count)
                    {
                        // Removes any custom entry when a built-in action is chosen.
                        TouchpadProperties.LaunchActionSelections3FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeDown.Count - 1);
                    }
                }

                // Empty path unless a file was picked or kept.
                gpSettings.currentTPDeviceSelected.str3FlickDownActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n3FlickDownAction = (int)TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// Swipe-left version of the same flow, writing n3FlickLeftAction and
        /// str3FlickLeftActionPath.
        /// </summary>
        private void OnSelected3FingerSwipeLeftGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // The watcher is stopped for the whole selection change.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem.ActionType;
            // Re-picking the same built-in action writes nothing; LaunchApplication always
            // proceeds.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n3FlickLeftAction) ||
                (TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // The stored swipe-left path seeds the dialog when it exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;
                        
                        // Blocks until the user picks or cancels.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // At most one custom entry follows the defaults.
                            while (m_nLaunchActionSelections3FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeLeft.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections3FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count - 1);
                            }
                            // Restores the previous swipe-left state on cancel.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections3FSwipeLeft)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n3FlickLeftAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath);
                                            TouchpadProperties.LaunchActionSelections3FSwipeLeft.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeLeft.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeLeft.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The previous built-in entry is reselected later and the
                                        // stored action stays as it was.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {                        
                        // Any exception clears the stored swipe-left path.
                        gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Index 1 is BlankScreen or SwitchApps, depending on IsWin10.
                            TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeLeft[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections3FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count)
                    {
                        // A built-in choice leaves only the defaults.
                        TouchpadProperties.LaunchActionSelections3FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeLeft.Count - 1);
                    }
                }
                // Empty path for built-in actions.
                gpSettings.currentTPDeviceSelected.str3FlickLeftActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n3FlickLeftAction = (int)TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// Swipe-right version of the same flow, writing n3FlickRightAction and
        /// str3FlickRightActionPath.
        /// </summary>
        private void OnSelected3FingerSwipeRightGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // The watcher is stopped before anything else.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem.ActionType;
            // Proceeds on a changed action or on LaunchApplication.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n3FlickRightAction) ||
                (TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // Seeds the dialog from the stored swipe-right path when it exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickRightActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str3FlickRightActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Modal dialog; nothing else runs in this handler until it closes.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Trims to the base count before appending.
                            while (m_nLaunchActionSelections3FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeRight.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeRight.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeRight.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections3FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeRight.Count)
                            {
                                TouchpadProperties.LaunchActionSelections3FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeRight.Count - 1);
                            }
                            // Restores the previous swipe-right choice after cancel.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections3FSwipeRight)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n3FlickRightAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str3FlickRightActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str3FlickRightActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str3FlickRightActionPath);
                                            TouchpadProperties.LaunchActionSelections3FSwipeRight.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeRight.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeRight.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The early return skips the write, so n3FlickRightAction
                                        // is untouched.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored swipe-right path.
                        gpSettings.currentTPDeviceSelected.str3FlickRightActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Fallback to the entry after DoNothing.
                            TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections3FSwipeRight[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections3FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections3FSwipeRight.Count)
                    {
                        // Drops the custom entry for built-in actions.
                        TouchpadProperties.LaunchActionSelections3FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections3FSwipeRight.Count - 1);
                    }
                }
                // Empty unless a file was chosen or kept.
                gpSettings.currentTPDeviceSelected.str3FlickRightActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n3FlickRightAction = (int)TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }



        /// <summary>
        /// 4-finger press version of the same flow, writing n4PressAction and str4PressActionPath.
        /// Below Windows 10 this list has LaunchApplication among its defaults (index 5 on 6.3, 4
        /// otherwise), so choosing that entry opens the dialog.
        /// </summary>
        private void OnSelected4FingerPressGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // Keeps registry events from rebuilding the list during the change.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem.ActionType;
            // Example: stored LockComputer and LockComputer picked again means no write.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n4PressAction) ||
                (TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // Seeds from the stored 4-finger press path only if the file exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4PressActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str4PressActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Blocks while the user browses.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // On 6.3 the base count is 6, so the picked entry lands at index 6.
                            while (m_nLaunchActionSelections4FPressBaseCount < TouchpadProperties.LaunchActionSelections4FPress.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FPress.RemoveAt(TouchpadProperties.LaunchActionSelections4FPress.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FPress.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections4FPressBaseCount < TouchpadProperties.LaunchActionSelections4FPress.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FPress.RemoveAt(TouchpadProperties.LaunchActionSelections4FPress.Count - 1);
                            }
                            // Restores the previous 4-finger press choice.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections4FPress)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n4PressAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        // A missing file falls back to DoNothing and leaves the
                                        // path empty.
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4PressActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str4PressActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4PressActionPath);
                                            TouchpadProperties.LaunchActionSelections4FPress.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FPress.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FPress.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The previous built-in action is reselected later and
                                        // stays stored.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored 4-finger press path.
                        gpSettings.currentTPDeviceSelected.str4PressActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Index 1 is BlankScreen below Windows 10 and Cortana on Windows 10.
                            TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FPress[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections4FPressBaseCount < TouchpadProperties.LaunchActionSelections4FPress.Count)
                    {
                        // Built-in choice: only the defaults remain.
                        TouchpadProperties.LaunchActionSelections4FPress.RemoveAt(TouchpadProperties.LaunchActionSelections4FPress.Count - 1);
                    }
                }
                // Empty for built-in actions.
                gpSettings.currentTPDeviceSelected.str4PressActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n4PressAction = (int)TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// 4-finger swipe-up version of the same flow, writing n4FlickUpAction and
        /// str4FlickUpActionPath.
        /// </summary>
        private void OnSelected4FingerSwipeUpGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // The watcher is stopped first, as in every gesture handler.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem.ActionType;
            // Change test against n4FlickUpAction.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n4FlickUpAction) ||
                (TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // The stored path seeds the dialog if it exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickUpActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str4FlickUpActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Modal dialog.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Trims to 4 or 9 before appending.
                            while (m_nLaunchActionSelections4FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeUp.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeUp.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeUp.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections4FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeUp.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeUp.Count - 1);
                            }
                            // Restores the previous swipe-up choice on cancel.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections4FSwipeUp)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n4FlickUpAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickUpActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str4FlickUpActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickUpActionPath);
                                            TouchpadProperties.LaunchActionSelections4FSwipeUp.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeUp.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeUp.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The previous built-in entry is reselected later and the
                                        // method returns with no write.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored path.
                        gpSettings.currentTPDeviceSelected.str4FlickUpActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Fallback to index 1: BlankScreen or SwitchApps.
                            TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeUp[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections4FSwipeUpBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeUp.Count)
                    {
                        // A built-in choice drops the custom entry.
                        TouchpadProperties.LaunchActionSelections4FSwipeUp.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeUp.Count - 1);
                    }
                }

                // Empty for built-in actions.
                gpSettings.currentTPDeviceSelected.str4FlickUpActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n4FlickUpAction = (int)TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem.ActionType;
            }

            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// 4-finger swipe-down version of the same flow, writing n4FlickDownAction and
        /// str4FlickDownActionPath.
        /// </summary>
        private void OnSelected4FingerSwipeDownGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // Stops the watcher for the duration.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem.ActionType;
            // Change test against n4FlickDownAction.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n4FlickDownAction) ||
                (TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // Seeds from the stored path when the file exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickDownActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str4FlickDownActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Waits for the user.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Trims before appending the one custom entry.
                            while (m_nLaunchActionSelections4FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeDown.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeDown.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                            TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeDown.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections4FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeDown.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeDown.Count - 1);
                            }
                            // Cancel path: match against the stored action.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections4FSwipeDown)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n4FlickDownAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickDownActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str4FlickDownActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickDownActionPath);
                                            TouchpadProperties.LaunchActionSelections4FSwipeDown.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeDown.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeDown.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // Early return with the old action reselected later.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored path.
                        gpSettings.currentTPDeviceSelected.str4FlickDownActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Fallback to the entry after DoNothing.
                            TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeDown[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections4FSwipeDownBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeDown.Count)
                    {
                        // A built-in choice leaves only the defaults.
                        TouchpadProperties.LaunchActionSelections4FSwipeDown.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeDown.Count - 1);
                    }
                }

                // Empty for built-in actions.
                gpSettings.currentTPDeviceSelected.str4FlickDownActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n4FlickDownAction = (int)TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// 4-finger swipe-left version of the same flow, writing n4FlickLeftAction and
        /// str4FlickLeftActionPath.
        /// </summary>
        private void OnSelected4FingerSwipeLeftGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // The watcher is stopped first.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem.ActionType;
            // Change test against n4FlickLeftAction.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n4FlickLeftAction) ||
                (TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // Seeds from the stored path when the file exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Blocks until the dialog closes.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Trims before appending.
                            while (m_nLaunchActionSelections4FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeLeft.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections4FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count - 1);
                            }
                            // Restores the previous choice on cancel.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections4FSwipeLeft)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n4FlickLeftAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath);
                                            TouchpadProperties.LaunchActionSelections4FSwipeLeft.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeLeft.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeLeft.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The old entry is reselected later, with no write.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored path.
                        gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Fallback to index 1.
                            TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeLeft[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections4FSwipeLeftBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count)
                    {
                        // Drops the custom entry for built-in actions.
                        TouchpadProperties.LaunchActionSelections4FSwipeLeft.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeLeft.Count - 1);
                    }
                }
                // Empty for built-in actions.
                gpSettings.currentTPDeviceSelected.str4FlickLeftActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n4FlickLeftAction = (int)TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// 4-finger swipe-right version of the same flow, writing n4FlickRightAction and
        /// str4FlickRightActionPath.
        /// </summary>
        private void OnSelected4FingerSwipeRightGestureQuickLaunchItemChanged(object obj)
        {
            string strOrigPath = "";
            string strParentFolderName = "";
            int nLastActionValue = 0;
            string strDstPath = "";

            // The watcher is stopped first.
            ClearRegWatch();
            TouchpadProperties.UseNotifyPropertyChanged = false;

            if (TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem == null)
            {
                //No value provided, so the code ignore's it silently
                // should never happen
                return;
            }
            nLastActionValue = (int)TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem.ActionType;
            // Change test against n4FlickRightAction.
            if ((nLastActionValue != gpSettings.currentTPDeviceSelected.n4FlickRightAction) ||
                (TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication))
            {
                // user selected a new file they want to assign
                if (TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem.ActionType == LaunchActionType.LaunchApplication)
                {
                    try
                    {
                        // Seeds from the stored path when the file exists.
                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickRightActionPath))
                        {
                            strOrigPath = Path.GetDirectoryName(gpSettings.currentTPDeviceSelected.str4FlickRightActionPath);
                            strParentFolderName = Path.GetFileName(strOrigPath);
                        }
                        else
                        {
                            strOrigPath = "";
                            strParentFolderName = "";
                        }

                        m_OpenFileDialog.FileName = strParentFolderName;
                        m_OpenFileDialog.InitialDirectory = strOrigPath;

                        // Modal dialog.
                        bool? dialogResult = m_OpenFileDialog.ShowDialog();
                        if ((dialogResult ?? false) == true)
                        {
                            strDstPath = m_OpenFileDialog.FileName;
                            string strName = System.IO.Path.GetFileNameWithoutExtension(strDstPath);

                            // Trims before appending.
                            while (m_nLaunchActionSelections4FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeRight.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeRight.Count - 1);
                            }
                            TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });


                            TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeRight.Last();
                        }
                        else
                        {
                            // user canceled dialog
                            // deselect the custom URI
                            while (m_nLaunchActionSelections4FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeRight.Count)
                            {
                                TouchpadProperties.LaunchActionSelections4FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeRight.Count - 1);
                            }
                            // Restores the previous choice on cancel.
                            foreach (LaunchActionItem tempLaunchActionItem in TouchpadProperties.LaunchActionSelections4FSwipeRight)
                            {
                                if (tempLaunchActionItem.Value == gpSettings.currentTPDeviceSelected.n4FlickRightAction)
                                {
                                    if (tempLaunchActionItem.ActionType == LaunchActionType.LaunchApplication)
                                    {
                                        if (File.Exists(gpSettings.currentTPDeviceSelected.str4FlickRightActionPath))
                                        {
                                            strDstPath = gpSettings.currentTPDeviceSelected.str4FlickRightActionPath;
                                            string strName = System.IO.Path.GetFileNameWithoutExtension(gpSettings.currentTPDeviceSelected.str4FlickRightActionPath);
                                            TouchpadProperties.LaunchActionSelections4FSwipeRight.Add(new LaunchActionItem() { Text = strName, ActionType = LaunchActionType.LaunchApplication, Value = 255 });

                                            TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeRight.Last();
                                        }
                                        else
                                        {
                                            TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeRight.First();
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        // The old entry is reselected later, with no write.
                                        TouchpadProperties.UseNotifyPropertyChanged = true;
                                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                                        {
                                            TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = tempLaunchActionItem;
                                        }));

                                        SetRegWatch();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception excep)
                    {
                        // Any exception clears the stored path.
                        gpSettings.currentTPDeviceSelected.str4FlickRightActionPath = "";
                        // Persistent URL value was bad
                        // deselect the custom URI
                        TouchpadProperties.UseNotifyPropertyChanged = true;
                        System.Windows.Threading.Dispatcher dispatcher = System.Windows.Application.Current.Dispatcher;
                        dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ContextIdle, (Action)(() =>
                        {
                            // Fallback to index 1.
                            TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = TouchpadProperties.LaunchActionSelections4FSwipeRight[1];
                        }));
                    }
                }
                else
                {
                    // else we need to clear out the custom Commandline process if it exists.
                    while (m_nLaunchActionSelections4FSwipeRightBaseCount < TouchpadProperties.LaunchActionSelections4FSwipeRight.Count)
                    {
                        // Drops the custom entry for built-in actions.
                        TouchpadProperties.LaunchActionSelections4FSwipeRight.RemoveAt(TouchpadProperties.LaunchActionSelections4FSwipeRight.Count - 1);
                    }
                }
                // Empty for built-in actions.
                gpSettings.currentTPDeviceSelected.str4FlickRightActionPath = strDstPath;
                gpSettings.currentTPDeviceSelected.n4FlickRightAction = (int)TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem.ActionType;
            }
            TouchpadProperties.UseNotifyPropertyChanged = true;
            SetRegWatch();
        }

        /// <summary>
        /// Writes on every change without comparing first, bracketed by the same watcher stop and
        /// restart as the other writes.
        /// </summary>
        private void OnIs3SwipeOn(object obj)
        {
            ClearRegWatch();
            if (TouchpadProperties.Is3SwipeOn)
            {
                // Stores the enum's integer value; LoadSettingsFromCurrentDevice reads any
                // non-zero value as on.
                gpSettings.currentTPDeviceSelected.n3FlicksAction = (int)LaunchActionType.SwitchApps;  //SWITCH APPS DEFAULT
            }
            else
            {
                // DoNothing is what the load reads as off.
                gpSettings.currentTPDeviceSelected.n3FlicksAction = (int)LaunchActionType.DoNothing;  //DO NOTHING DEFAULT
            }
            SetRegWatch();
        }

        #region UI event handlers

        private void TabControl_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// DragMove is called only while the left button is down, since WPF throws
        /// InvalidOperationException from DragMove otherwise.
        /// </summary>
        private void WindowDragRegion_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.LeftButton == MouseButtonState.Pressed)
            {
                DragMove();
            }
        }

        /// <summary>
        /// Closing raises Window_Closing, which stops both registry watchers.
        /// </summary>
        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void MinimizeButton_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        /// <summary>
        /// Opens the system touchpad settings page, picking the URI by OS build number.
        /// </summary>
        private void ButtonAdditionalPTPSettings_Click(object sender, RoutedEventArgs e)
        {
            //Win10 builds earlier than 15031 use a different settings page
            Version osVersion = System.Environment.OSVersion.Version;
            try
            {
                // Example: build 15063 opens devices-touchpad, while build 14393 opens
                // mousetouchpad.
                if (osVersion.Build >= 15031)
                {
                    // The ms-settings URI is handed to the shell, which opens the Settings app.
                    System.Diagnostics.Process.Start("ms-settings:devices-touchpad");
                }
                else
                {
                    System.Diagnostics.Process.Start("ms-settings:mousetouchpad");
                }
            }
            catch
            {
                // Any failure to launch shows the same fixed message; these texts are literals
                // rather than Localization lookups.
                MessageBox.Show("Settings Not available", "Settings Not Available", MessageBoxButton.OK);
            }
        }
        private void TabItemPTPSettings_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Pushes each default from TPDeviceDefaults into the view model, assigning only where the
        /// value differs, so only settings that actually change reach their handlers and get
        /// written. Gesture defaults are matched by Value in each list, and a list with no matching
        /// entry keeps its selection. IsPTPModeOn is not among the values reset.
        /// </summary>
        private void Button_SetDefaults_Click(object sender, RoutedEventArgs e)
        {
            if (TouchpadProperties.IsShowTrayIcon != TPDeviceDefaults.bShowTrayIcon)
            {
                 TouchpadProperties.IsShowTrayIcon = TPDeviceDefaults.bShowTrayIcon;
            }
            if (TouchpadProperties.IsDisableTPWhenUSBOn != TPDeviceDefaults.bDisabledForUSB)
            {
                TouchpadProperties.IsDisableTPWhenUSBOn = TPDeviceDefaults.bDisabledForUSB;
            }
            if (TouchpadProperties.IsTouchpadOn != TPDeviceDefaults.bEnableTouchpad)
            {
                // Turning the touchpad off through defaults goes through the same confirmation box
                // in OnIsTouchpadOnChanged.
                TouchpadProperties.IsTouchpadOn = TPDeviceDefaults.bEnableTouchpad;
            }
            if (TouchpadProperties.PointerSpeedValue != TPDeviceDefaults.nPointingSpeed)
            {
                TouchpadProperties.PointerSpeedValue = TPDeviceDefaults.nPointingSpeed;
            }
            if (TouchpadProperties.IsTapToClickOn != TPDeviceDefaults.bEnable1FTaps)
            {
                TouchpadProperties.IsTapToClickOn = TPDeviceDefaults.bEnable1FTaps;
            }
            if (TouchpadProperties.IsEdgeMotionOn != TPDeviceDefaults.bEnableInertialMovement)
            {
                TouchpadProperties.IsEdgeMotionOn = TPDeviceDefaults.bEnableInertialMovement;
            }
            if (TouchpadProperties.Is1FPanOn != TPDeviceDefaults.bEnable1FScroll)
            {
                TouchpadProperties.Is1FPanOn = TPDeviceDefaults.bEnable1FScroll;
            }
            if (TouchpadProperties.IsInvert1FScrollDirectionOn != TPDeviceDefaults.bInvert1FScrollDirection)
            {
                TouchpadProperties.IsInvert1FScrollDirectionOn = TPDeviceDefaults.bInvert1FScrollDirection;
            }
            if (TouchpadProperties.Is2FPanOn != TPDeviceDefaults.bEnable2FScroll)
            {
                TouchpadProperties.Is2FPanOn = TPDeviceDefaults.bEnable2FScroll;
            }
            if (TouchpadProperties.ScrollSpeedValue != TPDeviceDefaults.nScrollSpeedSetting)
            {
                TouchpadProperties.ScrollSpeedValue = TPDeviceDefaults.nScrollSpeedSetting;
            }
            if (TouchpadProperties.IsInvert2FScrollDirectionOn != TPDeviceDefaults.bInvert2FScrollDirection)
            {
                TouchpadProperties.IsInvert2FScrollDirectionOn = TPDeviceDefaults.bInvert2FScrollDirection;
            }
            if (TouchpadProperties.IsZoomOn != TPDeviceDefaults.bEnableZoom)
            {
                TouchpadProperties.IsZoomOn = TPDeviceDefaults.bEnableZoom;
            }
            if (TouchpadProperties.IsRotateOn != TPDeviceDefaults.bEnableRotate)
            {
                TouchpadProperties.IsRotateOn = TPDeviceDefaults.bEnableRotate;
            }
            if (TouchpadProperties.Is2FTapToClickOn != TPDeviceDefaults.bEnable2FTaps)
            {
                TouchpadProperties.Is2FTapToClickOn = TPDeviceDefaults.bEnable2FTaps;
            }
            if (TouchpadProperties.TouchGuardValue != TPDeviceDefaults.nTouchGuardSetting)
            {
                // Changing TouchGuardValue reaches the device only through
                // OnTouchGuardValueChanged and then OnSelectedTouchGuardOptionItemChanged.
                TouchpadProperties.TouchGuardValue = TPDeviceDefaults.nTouchGuardSetting;
            }
            
            // If the default press action matches a LaunchApplication entry, selecting it runs the
            // press handler, which opens the file dialog.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FPress)
            {
                if (item.Value == TPDeviceDefaults.n3FingerPressAction)
                {   
                    TouchpadProperties.Selected3FingerPressGestureQuickLaunchItem = item;
                    break;
                }
            }
            // The swipe lists are searched the same way, by Value against each default.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeUp)
            {
                if (item.Value == TPDeviceDefaults.n3FlickUpAction)
                {
                    TouchpadProperties.Selected3FingerSwipeUpGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeDown)
            {
                if (item.Value == TPDeviceDefaults.n3FlickDownAction)
                {
                    TouchpadProperties.Selected3FingerSwipeDownGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeLeft)
            {
                if (item.Value == TPDeviceDefaults.n3FlickLeftAction)
                {
                    TouchpadProperties.Selected3FingerSwipeLeftGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections3FSwipeRight)
            {
                if (item.Value == TPDeviceDefaults.n3FlickRightAction)
                {
                    TouchpadProperties.Selected3FingerSwipeRightGestureQuickLaunchItem = item;
                    break;
                }
            }

            // Same search for the 4-finger lists.
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FPress)
            {
                if (item.Value == TPDeviceDefaults.n4FingerPressAction)
                {
                    TouchpadProperties.Selected4FingerPressGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeUp)
            {
                if (item.Value == TPDeviceDefaults.n4FlickUpAction)
                {
                    TouchpadProperties.Selected4FingerSwipeUpGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeDown)
            {
                if (item.Value == TPDeviceDefaults.n4FlickDownAction)
                {
                    TouchpadProperties.Selected4FingerSwipeDownGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeLeft)
            {
                if (item.Value == TPDeviceDefaults.n4FlickLeftAction)
                {
                    TouchpadProperties.Selected4FingerSwipeLeftGestureQuickLaunchItem = item;
                    break;
                }
            }
            foreach (LaunchActionItem item in TouchpadProperties.LaunchActionSelections4FSwipeRight)
            {
                if (item.Value == TPDeviceDefaults.n4FlickRightAction)
                {
                    TouchpadProperties.Selected4FingerSwipeRightGestureQuickLaunchItem = item;
                    break;
                }
            }
        }

        /// <summary>
        /// Hovering starts a looping video unless one is already open.
        /// </summary>
        private void Image_PlayVideo_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if (!m_VideoPlaying)
            {
                m_bPlayVideoInLoop = true;
                PlayVideo(sender);
            }
        }
        /// <summary>
        /// Only a looping, hover-started video closes when the pointer leaves; one opened by click
        /// or touch stays open.
        /// </summary>
        private void Image_PlayVideo_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            if ((m_bPlayVideoInLoop) && (m_VideoWindow != null))
            {
                // Close raises the Closing event, whose handler clears m_VideoPlaying.
                m_VideoWindow.Close();
                m_VideoWindow = null;
            }
        }

        /// <summary>
        /// Touch and click open a non-looping video.
        /// </summary>
        private void Image_PlayVideo_TouchDown(object sender, System.Windows.Input.TouchEventArgs e)
        {
            if (!m_VideoPlaying)
            {
                m_bPlayVideoInLoop = false;
                PlayVideo(sender);
            }
        }
        private void Image_PlayVideo_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (!m_VideoPlaying)
            {                
                m_bPlayVideoInLoop = false;
                PlayVideo(sender);
            }
        }

        /// <summary>
        /// Maps the sender to its relative video path, then opens a single owned VideoWindow beside
        /// this window. A sender that matches none of the buttons leaves the path empty and still
        /// opens a window with it.
        /// </summary>
        private void PlayVideo(object sender)
        {
            string resultSrcPath = "";
            // Determine which video should show
            if (sender == Image_PlayVideo_TouchGuard)
            {
                resultSrcPath = @"\Data\Avi\TouchGuard.avi";     
            }
            else if (sender == Image_PlayVideo_Scroll_1F)
            {
                resultSrcPath = @"\Data\Avi\InertialScroll.avi"; 
            }
            else if(sender == Image_PlayVideo_Scroll_2F)
            {
                resultSrcPath = @"\Data\Avi\2InertialScroll.avi";
            }
            else if (sender == Image_PlayVideo_Rotate)
            {
                resultSrcPath = @"\Data\Avi\TwistRotate.avi";
            }
            else if (sender == Image_PlayVideo_Zoom)
            {
                resultSrcPath = @"\Data\Avi\PinchZoom.avi";
            }
            else if (sender == Image_PlayVideo_USBMouse)
            {
                resultSrcPath = @"\Data\Avi\DisableUSBMouse.avi";
            }
            else if (sender == Image_PlayVideo_Tapping)
            {
                resultSrcPath = @"\Data\Avi\GPTapping.avi";
            }
            else if (sender == Image_PlayVideo_EdgeMotion)
            {
                resultSrcPath = @"\Data\Avi\InertialMovement_Dragging.avi";
            }            
            else if (sender == Image_PlayVideo_ThreePress)
            {
                resultSrcPath = @"\Data\Avi\3Tap_Cortana.avi";     
            }
            else if (sender == Image_PlayVideo_ThreeSwipe)
            {
                resultSrcPath = @"\Data\Avi\3Flick_3F_Swipe.avi";     
            }
            else if (sender == Image_PlayVideo_ThreeSwipeCheck)
            {
                resultSrcPath = @"\Data\Avi\3Flick_3F_Swipe.avi";
            }
            else if (sender == Image_PlayVideo_FourPress)
            {
                resultSrcPath = @"\Data\Avi\4Tap_Action_Center.avi";
            }
            else if (sender == Image_PlayVideo_FourSwipe)
            {
                resultSrcPath = @"\Data\Avi\4FingerFlick_h_Talnevel.avi";
            }
            else if (sender == Image_PlayVideo_FourSwipeCheck)
            {
                resultSrcPath = @"\Data\Avi\4FingerFlick_h_Talnevel.avi";
            }
            // Guards again, because PlayVideo itself does not know which caller checked.
            if (!m_VideoPlaying)
            {
                m_VideoPlaying = true;
                // m_bPlayVideoInLoop was set by the caller just before this call: hover passes
                // true, click or touch passes false.
                m_VideoWindow = new VideoWindow(resultSrcPath, m_bPlayVideoInLoop);
                // Its Closing handler clears m_VideoPlaying, which is what allows the next video
                // to open.
                m_VideoWindow.Closing += new System.ComponentModel.CancelEventHandler(m_VideoWindow_Closing);
                // An owned window stays above its owner and closes when the owner closes.
                m_VideoWindow.Owner = this;
                if (App.bIsRightToLeftCulture)
                {
                    // Right-to-left layout places the video near the window's left side. Example:
                    // Width 800 at Left 100 gives 80 + 100 = 180.
                    m_VideoWindow.Left = (this.Width * 0.1) + this.Left;
                    m_VideoWindow.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                }
                else
                {
                    // Left-to-right places the video's right edge at 90% of the window width.
                    // Example: Width 800 at Left 100 with a 200-wide video gives 720 + 100 - 200 =
                    // 620.
                    m_VideoWindow.Left = (this.Width * 0.9) + this.Left - m_VideoWindow.Width;
                    m_VideoWindow.VerticalAlignment = System.Windows.VerticalAlignment.Center;
                }
                
                m_VideoWindow.Show();
                // Topmost is set after Show, once the window exists.
                m_VideoWindow.Topmost = true;
            }
        }
        /// <summary>
        /// Clears the flag so hover, click or touch can open a new video.
        /// </summary>
        private void m_VideoWindow_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            m_VideoPlaying = false;
        }

        #endregion

        /// <summary>
        /// Stops both watchers so no WMI event tries to refresh a window that is closing.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ClearRegWatch();
            ClearRegWatchTouchpadEnabled();
        }

        /// <summary>
        /// Moves the selection to General when the tab that is currently selected becomes disabled,
        /// so the window never sits on a disabled tab.
        /// </summary>
        private void TabItem_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!((TabItem)sender).IsEnabled && ((TabItem)sender).IsSelected)
            {
                TabControlMenu.SelectedItem = TabItemGeneralSettings;
            }
        }

        private void Window_Activated(object sender, EventArgs e)
        {

        }
    }
}
