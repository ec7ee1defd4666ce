/*
 * Holds the state of a settings screen as a flat set of bindable properties, each backed by a
 * private field, plus two small item classes that fill its choice lists. Every setter stores the
 * value and then passes a lambda naming the property to the inherited RaisePropertyChanged. Most
 * simple flags and numbers first return early when the new value equals the stored one, so
 * assigning the same value again raises nothing. Collection and selected-item setters skip that
 * check and raise on every assignment. The ten gesture selected-item setters raise only while
 * mUseNotifyPropertyChanged is true, so code that clears it through UseNotifyPropertyChanged can
 * assign selections without raising.
 */
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace TalraVex._8xx
{
    /// <summary>
    /// Carries no logic beyond storage and change notification. No property here reads another to
    /// derive its value, so keeping related values consistent is left to whoever assigns them, such
    /// as a selected item belonging to its list or a speed lying inside its tick range.
    /// </summary>
    class MainViewModel : NotifyPropertyChanged
    {
        #region OSInfo
        /// <summary>
        /// The four OS flags are independent booleans. Nothing in this class makes them mutually
        /// exclusive, so more than one can be true at once if they are assigned that way.
        /// </summary>
        private bool _isWin10;
        public bool IsWin10
        {
            get { return _isWin10; }
            // This is the pattern most flags use. Comparing first means that assigning true while
            // _isWin10 is already true returns before any notification, so listeners hear only
            // real changes.
            set { if (_isWin10 == value) return; _isWin10 = value; RaisePropertyChanged(() => IsWin10); }
        }
        private bool _isWinPTP;
        public bool IsWinPTP
        {
            get { return _isWinPTP; }
            set { if (_isWinPTP == value) return; _isWinPTP = value; RaisePropertyChanged(() => IsWinPTP); }
        }
        private bool _isWin81;
        public bool IsWin81
        {
            get { return _isWin81; }
            set { if (_isWin81 == value) return; _isWin81 = value; RaisePropertyChanged(() => IsWin81); }
        }
        private bool _isWin7;
        public bool IsWin7
        {
            get { return _isWin7; }
            set { if (_isWin7 == value) return; _isWin7 = value; RaisePropertyChanged(() => IsWin7); }
        }

        /// <summary>
        /// Stored beside the OS flags but not derived from them; it changes only when set directly.
        /// </summary>
        private bool _showUSBMouseVideo;
        public bool ShowUSBMouseVideo
        {
            get { return _showUSBMouseVideo; }
            set { if (_showUSBMouseVideo == value) return; _showUSBMouseVideo = value; RaisePropertyChanged(() => ShowUSBMouseVideo); }
        }
        #endregion

        #region DriverInfo
        /// <summary>
        /// Strings are compared with ==, which in C# compares contents. Assigning a different but
        /// equal string therefore raises nothing. The field starts as null, so assigning null
        /// before any other value is also a no-op.
        /// </summary>
        private string _strDriverVersion;
        public string strDriverVersion
        {
            get { return _strDriverVersion; }
            set { if (_strDriverVersion == value) return; _strDriverVersion = value; RaisePropertyChanged(() => strDriverVersion); }
        }
        private string _strDriverDesc;
        public string strDriverDesc
        {
            get { return _strDriverDesc; }
            set { if (_strDriverDesc == value) return; _strDriverDesc = value; RaisePropertyChanged(() => strDriverDesc); }
        }

        /// <summary>
        /// Plain int with no range check; any value, including a negative one, is stored and
        /// announced.
        /// </summary>
        private int _SelectedDeviceIndex;
        public int SelectedDeviceIndex
        {
            get { return _SelectedDeviceIndex; }
            set { if (_SelectedDeviceIndex == value) return; _SelectedDeviceIndex = value; RaisePropertyChanged(() => SelectedDeviceIndex); }
        }
        private bool _showDeviceSelectionComboBox;
        public bool ShowDeviceSelectionComboBox
        {
            get { return _showDeviceSelectionComboBox; }
            set { if (_showDeviceSelectionComboBox == value) return; _showDeviceSelectionComboBox = value; RaisePropertyChanged(() => ShowDeviceSelectionComboBox); }
        }
        #endregion

        #region Basic Options
        /// <summary>
        /// These three flags are independent of each other and of the pointer flags. For example,
        /// setting IsDisableTPWhenUSBOn does not change IsTouchpadOn or IsTouchpadEnabled inside
        /// this class.
        /// </summary>
        private bool _isDisableTPWhenUSBOn;
        public bool IsDisableTPWhenUSBOn
        {
            get { return _isDisableTPWhenUSBOn; }
            set { if (_isDisableTPWhenUSBOn == value) return; _isDisableTPWhenUSBOn = value; RaisePropertyChanged(() => IsDisableTPWhenUSBOn); }
        }

        private bool _isShowTrayIcon;
        public bool IsShowTrayIcon
        {
            get { return _isShowTrayIcon; }
            set { if (_isShowTrayIcon == value) return; _isShowTrayIcon = value; RaisePropertyChanged(() => IsShowTrayIcon); }
        }

        private bool _isPTPModeOn;
        public bool IsPTPModeOn
        {
            get { return _isPTPModeOn; }
            set { if (_isPTPModeOn == value) return; _isPTPModeOn = value; RaisePropertyChanged(() => IsPTPModeOn); }
        }
        #endregion

        #region Pointer
        private bool _isTouchpadOn;
        public bool IsTouchpadOn
        {
            get { return _isTouchpadOn; }
            set { if (_isTouchpadOn == value) return; _isTouchpadOn = value; RaisePropertyChanged(() => IsTouchpadOn); }
        }

        /// <summary>
        /// IsTouchpadEnabled and IsTouchpadOn are separate fields with separate notifications, and
        /// setting one never updates the other here.
        /// </summary>
        private bool _isTouchpadEnabled;
        public bool IsTouchpadEnabled
        {
            get { return _isTouchpadEnabled; }
            set { if (_isTouchpadEnabled == value) return; _isTouchpadEnabled = value; RaisePropertyChanged(() => IsTouchpadEnabled); }
        }
        /// <summary>
        /// The tick bounds and the tick collection skip the equality check, so every assignment
        /// raises even when the number is unchanged. Nothing keeps PointerSpeedTickMin at or below
        /// PointerSpeedTickMax.
        /// </summary>
        private double _pointerSpeedTickMin;
        public double PointerSpeedTickMin
        {
            get { return _pointerSpeedTickMin; }
            set { _pointerSpeedTickMin = value; RaisePropertyChanged(() => PointerSpeedTickMin); }
        }

        private double _pointerSpeedTickMax;
        public double PointerSpeedTickMax
        {
            get { return _pointerSpeedTickMax; }
            set { _pointerSpeedTickMax = value; RaisePropertyChanged(() => PointerSpeedTickMax); }
        }

        /// <summary>
        /// The DoubleCollection is stored by reference. Changing its contents in place does not go
        /// through this setter, so only assigning a new collection raises a
        /// PointerSpeedTicksCollection notification from this class.
        /// </summary>
        private DoubleCollection _pointerSpeedTicksCollection;
        public DoubleCollection PointerSpeedTicksCollection
        {
            get { return _pointerSpeedTicksCollection; }
            set { _pointerSpeedTicksCollection = value; RaisePropertyChanged(() => PointerSpeedTicksCollection); }
        }
        /// <summary>
        /// PointerSpeedValue is an int while the tick bounds are doubles, and nothing here clamps
        /// it to the range between them. With a minimum of 1 and a maximum of 10, a value of 15 is
        /// stored and announced unchanged.
        /// </summary>
        private int _PointerSpeedValue;
        public int PointerSpeedValue
        {
            get { return _PointerSpeedValue; }
            set { if (_PointerSpeedValue == value) return; _PointerSpeedValue = value; RaisePropertyChanged(() => PointerSpeedValue); }
        }

        private bool _isTapToClickOn;
        public bool IsTapToClickOn
        {
            get { return _isTapToClickOn; }
            set { if (_isTapToClickOn == value) return; _isTapToClickOn = value; RaisePropertyChanged(() => IsTapToClickOn); }
        }

        private bool _isTapDragLockOn;
        public bool IsTapDragLockOn
        {
            get { return _isTapDragLockOn; }
            set { if (_isTapDragLockOn == value) return; _isTapDragLockOn = value; RaisePropertyChanged(() => IsTapDragLockOn); }
        }

        /// <summary>
        /// IsTouchGuardOn and TouchGuardValue are kept apart. Turning the guard off leaves
        /// TouchGuardValue as it was, so it comes back unchanged when the guard is turned on again.
        /// </summary>
        private bool _isTouchGuardOn;
        public bool IsTouchGuardOn
        {
            get { return _isTouchGuardOn; }
            set { if (_isTouchGuardOn == value) return; _isTouchGuardOn = value; RaisePropertyChanged(() => IsTouchGuardOn); }
        }

        private int _TouchGuardValue;
        public int TouchGuardValue
        {
            get { return _TouchGuardValue; }
            set { if (_TouchGuardValue == value) return; _TouchGuardValue = value; RaisePropertyChanged(() => TouchGuardValue); }
        }

        /// <summary>
        /// Replacing the collection raises a notification. Adding or removing items relies instead
        /// on ObservableCollection's own collection-changed events and does not call this setter.
        /// </summary>
        private ObservableCollection<TouchGuardOptionItem> _touchGuardSelections;
        public ObservableCollection<TouchGuardOptionItem> TouchGuardSelections
        {
            get { return _touchGuardSelections; }
            set { _touchGuardSelections = value; RaisePropertyChanged(() => TouchGuardSelections); }
        }
        /// <summary>
        /// Unlike the gesture selections below, this selected item ignores
        /// mUseNotifyPropertyChanged and always notifies, even when the same item is assigned
        /// again.
        /// </summary>
        private TouchGuardOptionItem _selectedTouchGuardOptionItem;
        public TouchGuardOptionItem SelectedTouchGuardOptionItem
        {
            get { return _selectedTouchGuardOptionItem; }
            set { _selectedTouchGuardOptionItem = value; RaisePropertyChanged(() => SelectedTouchGuardOptionItem); }
        }

        private bool _isInertialMotionOn;
        public bool IsInertialMotionOn
        {
            get { return _isInertialMotionOn; }
            set { if (_isInertialMotionOn == value) return; _isInertialMotionOn = value; RaisePropertyChanged(() => IsInertialMotionOn); }
        }

        /// <summary>
        /// Kept separately from IsInertialMotionOn, so the distance keeps its last value while the
        /// flag is false.
        /// </summary>
        private int _InertialMotionDistanceValue;
        public int InertialMotionDistanceValue
        {
            get { return _InertialMotionDistanceValue; }
            set { if (_InertialMotionDistanceValue == value) return; _InertialMotionDistanceValue = value; RaisePropertyChanged(() => InertialMotionDistanceValue); }
        }
        
        private bool _isEdgeMotionOn;
        public bool IsEdgeMotionOn
        {
            get { return _isEdgeMotionOn; }
            set { if (_isEdgeMotionOn == value) return; _isEdgeMotionOn = value; RaisePropertyChanged(() => IsEdgeMotionOn); }
        }

        /// <summary>
        /// IsEdgeMotionDragOn is not tied to IsEdgeMotionOn here. Both flags, and
        /// EdgeMotionSpeedValue, can be set independently of each other.
        /// </summary>
        private bool _isEdgeMotionDragOn;
        public bool IsEdgeMotionDragOn
        {
            get { return _isEdgeMotionDragOn; }
            set { if (_isEdgeMotionDragOn == value) return; _isEdgeMotionDragOn = value; RaisePropertyChanged(() => IsEdgeMotionDragOn); }
        }

        private int _EdgeMotionSpeedValue;
        public int EdgeMotionSpeedValue
        {
            get { return _EdgeMotionSpeedValue; }
            set { if (_EdgeMotionSpeedValue == value) return; _EdgeMotionSpeedValue = value; RaisePropertyChanged(() => EdgeMotionSpeedValue); }
        }
        #endregion

        #region Multiple Fingers
        private bool _is2FTapToClickOn;
        public bool Is2FTapToClickOn
        {
            get { return _is2FTapToClickOn; }
            set { if (_is2FTapToClickOn == value) return; _is2FTapToClickOn = value; RaisePropertyChanged(() => Is2FTapToClickOn); }
        }
        private bool _isRotateOn;
        public bool IsRotateOn
        {
            get { return _isRotateOn; }
            set { if (_isRotateOn == value) return; _isRotateOn = value; RaisePropertyChanged(() => IsRotateOn); }
        }
        private bool _isZoomOn;
        public bool IsZoomOn
        {
            get { return _isZoomOn; }
            set { if (_isZoomOn == value) return; _isZoomOn = value; RaisePropertyChanged(() => IsZoomOn); }
        }
        private bool _is2FPanOn;
        public bool Is2FPanOn
        {
            get { return _is2FPanOn; }
            set { if (_is2FPanOn == value) return; _is2FPanOn = value; RaisePropertyChanged(() => Is2FPanOn); }
        }
        /// <summary>
        /// Each invert flag is separate from its pan flag, so a true IsInvert2FScrollDirectionOn is
        /// stored and announced even while Is2FPanOn is false.
        /// </summary>
        private bool _isInvert2FScrollDirectionOn;
        public bool IsInvert2FScrollDirectionOn
        {
            get { return _isInvert2FScrollDirectionOn; }
            set { if (_isInvert2FScrollDirectionOn == value) return; _isInvert2FScrollDirectionOn = value; RaisePropertyChanged(() => IsInvert2FScrollDirectionOn); }
        }
        private bool _is2FPanInertialOn;
        public bool Is2FPanInertialOn
        {
            get { return _is2FPanInertialOn; }
            set { if (_is2FPanInertialOn == value) return; _is2FPanInertialOn = value; RaisePropertyChanged(() => Is2FPanInertialOn); }
        }
        private bool _is1FPanOn;
        public bool Is1FPanOn
        {
            get { return _is1FPanOn; }
            set { if (_is1FPanOn == value) return; _is1FPanOn = value; RaisePropertyChanged(() => Is1FPanOn); }
        }
        private bool _isInvert1FScrollDirectionOn;
        public bool IsInvert1FScrollDirectionOn
        {
            get { return _isInvert1FScrollDirectionOn; }
            set { if (_isInvert1FScrollDirectionOn == value) return; _isInvert1FScrollDirectionOn = value; RaisePropertyChanged(() => IsInvert1FScrollDirectionOn); }
        }
        private bool _is1FPanInertialOn;
        public bool Is1FPanInertialOn
        {
            get { return _is1FPanInertialOn; }
            set { if (_is1FPanInertialOn == value) return; _is1FPanInertialOn = value; RaisePropertyChanged(() => Is1FPanInertialOn); }
        }
        /// <summary>
        /// A single speed value; the class holds no separate speeds for the 1F and 2F pan settings.
        /// </summary>
        private int _ScrollSpeedValue;
        public int ScrollSpeedValue
        {
            get { return _ScrollSpeedValue; }
            set { if (_ScrollSpeedValue == value) return; _ScrollSpeedValue = value; RaisePropertyChanged(() => ScrollSpeedValue); }
        }

        /// <summary>
        /// Each gesture has its own list, so the lists can hold different choices. The matching
        /// selected-item property is stored separately, and nothing checks that it is an element of
        /// its list or that it is not null.
        /// </summary>
        private ObservableCollection<LaunchActionItem> _launchActionSelections3FPress;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections3FPress
        {
            get { return _launchActionSelections3FPress; }
            set { _launchActionSelections3FPress = value; RaisePropertyChanged(() => LaunchActionSelections3FPress); }
        }
        private LaunchActionItem _selected3FingerPressGestureQuickLaunchItem;
        /// <summary>
        /// Read by all ten gesture selected-item setters in this class. It defaults to true so
        /// notifications flow until it is cleared. It is checked at each assignment, so an item set
        /// while it is false raises nothing and is not announced later when the flag goes back to
        /// true.
        /// </summary>
        private bool mUseNotifyPropertyChanged = true;
        public LaunchActionItem Selected3FingerPressGestureQuickLaunchItem
        {
            get { return _selected3FingerPressGestureQuickLaunchItem; }
            // The field is written before the flag is checked, so the new item is stored even when
            // the notification is suppressed.
            set { _selected3FingerPressGestureQuickLaunchItem = value; if(mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected3FingerPressGestureQuickLaunchItem); }
        }

        private ObservableCollection<LaunchActionItem> _launchActionSelections3FSwipeUp;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections3FSwipeUp
        {
            get { return _launchActionSelections3FSwipeUp; }
            set { _launchActionSelections3FSwipeUp = value; RaisePropertyChanged(() => LaunchActionSelections3FSwipeUp); }
        }
        private ObservableCollection<LaunchActionItem> _launchActionSelections3FSwipeDown;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections3FSwipeDown
        {
            get { return _launchActionSelections3FSwipeDown; }
            set { _launchActionSelections3FSwipeDown = value; RaisePropertyChanged(() => LaunchActionSelections3FSwipeDown); }
        }
        private ObservableCollection<LaunchActionItem> _launchActionSelections3FSwipeLeft;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections3FSwipeLeft
        {
            get { return _launchActionSelections3FSwipeLeft; }
            set { _launchActionSelections3FSwipeLeft = value; RaisePropertyChanged(() => LaunchActionSelections3FSwipeLeft); }
        }
        private ObservableCollection<LaunchActionItem> _launchActionSelections3FSwipeRight;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections3FSwipeRight
        {
            get { return _launchActionSelections3FSwipeRight; }
            set { _launchActionSelections3FSwipeRight = value; RaisePropertyChanged(() => LaunchActionSelections3FSwipeRight); }
        }

        /// <summary>
        /// The four 3-finger swipe selections follow the press pattern. With no equality check,
        /// assigning the same item again raises again while the flag is true.
        /// </summary>
        private LaunchActionItem _selected3FingerSwipeUpGestureQuickLaunchItem;
        public LaunchActionItem Selected3FingerSwipeUpGestureQuickLaunchItem
        {
            get { return _selected3FingerSwipeUpGestureQuickLaunchItem; }
            set { _selected3FingerSwipeUpGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected3FingerSwipeUpGestureQuickLaunchItem); }
        }
        private LaunchActionItem _selected3FingerSwipeDownGestureQuickLaunchItem;
        public LaunchActionItem Selected3FingerSwipeDownGestureQuickLaunchItem
        {
            get { return _selected3FingerSwipeDownGestureQuickLaunchItem; }
            set { _selected3FingerSwipeDownGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected3FingerSwipeDownGestureQuickLaunchItem); }
        }
        private LaunchActionItem _selected3FingerSwipeLeftGestureQuickLaunchItem;
        public LaunchActionItem Selected3FingerSwipeLeftGestureQuickLaunchItem
        {
            get { return _selected3FingerSwipeLeftGestureQuickLaunchItem; }
            set { _selected3FingerSwipeLeftGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected3FingerSwipeLeftGestureQuickLaunchItem); }
        }
        private LaunchActionItem _selected3FingerSwipeRightGestureQuickLaunchItem;
        public LaunchActionItem Selected3FingerSwipeRightGestureQuickLaunchItem
        {
            get { return _selected3FingerSwipeRightGestureQuickLaunchItem; }
            set { _selected3FingerSwipeRightGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected3FingerSwipeRightGestureQuickLaunchItem); }
        }

        /// <summary>
        /// The 4-finger lists and selections mirror the 3-finger ones one for one, each with its
        /// own backing field, so a change to one gesture never touches another.
        /// </summary>
        private ObservableCollection<LaunchActionItem> _launchActionSelections4FPress;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections4FPress
        {
            get { return _launchActionSelections4FPress; }
            set { _launchActionSelections4FPress = value; RaisePropertyChanged(() => LaunchActionSelections4FPress); }
        }
        private LaunchActionItem _selected4FingerPressGestureQuickLaunchItem;
        /// <summary>
        /// Gated by the same mUseNotifyPropertyChanged flag as the 3-finger items, so clearing it
        /// silences both sets together. There is no way to silence only one set.
        /// </summary>
        public LaunchActionItem Selected4FingerPressGestureQuickLaunchItem
        {
            get { return _selected4FingerPressGestureQuickLaunchItem; }
            set { _selected4FingerPressGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected4FingerPressGestureQuickLaunchItem); }
        }

        private ObservableCollection<LaunchActionItem> _launchActionSelections4FSwipeUp;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections4FSwipeUp
        {
            get { return _launchActionSelections4FSwipeUp; }
            set { _launchActionSelections4FSwipeUp = value; RaisePropertyChanged(() => LaunchActionSelections4FSwipeUp); }
        }
        private ObservableCollection<LaunchActionItem> _launchActionSelections4FSwipeDown;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections4FSwipeDown
        {
            get { return _launchActionSelections4FSwipeDown; }
            set { _launchActionSelections4FSwipeDown = value; RaisePropertyChanged(() => LaunchActionSelections4FSwipeDown); }
        }
        private ObservableCollection<LaunchActionItem> _launchActionSelections4FSwipeLeft;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections4FSwipeLeft
        {
            get { return _launchActionSelections4FSwipeLeft; }
            set { _launchActionSelections4FSwipeLeft = value; RaisePropertyChanged(() => LaunchActionSelections4FSwipeLeft); }
        }
        private ObservableCollection<LaunchActionItem> _launchActionSelections4FSwipeRight;
        public ObservableCollection<LaunchActionItem> LaunchActionSelections4FSwipeRight
        {
            get { return _launchActionSelections4FSwipeRight; }
            set { _launchActionSelections4FSwipeRight = value; RaisePropertyChanged(() => LaunchActionSelections4FSwipeRight); }
        }

        private LaunchActionItem _selected4FingerSwipeUpGestureQuickLaunchItem;
        public LaunchActionItem Selected4FingerSwipeUpGestureQuickLaunchItem
        {
            get { return _selected4FingerSwipeUpGestureQuickLaunchItem; }
            set { _selected4FingerSwipeUpGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected4FingerSwipeUpGestureQuickLaunchItem); }
        }
        private LaunchActionItem _selected4FingerSwipeDownGestureQuickLaunchItem;
        public LaunchActionItem Selected4FingerSwipeDownGestureQuickLaunchItem
        {
            get { return _selected4FingerSwipeDownGestureQuickLaunchItem; }
            set { _selected4FingerSwipeDownGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected4FingerSwipeDownGestureQuickLaunchItem); }
        }
        private LaunchActionItem _selected4FingerSwipeLeftGestureQuickLaunchItem;
        public LaunchActionItem Selected4FingerSwipeLeftGestureQuickLaunchItem
        {
            get { return _selected4FingerSwipeLeftGestureQuickLaunchItem; }
            set { _selected4FingerSwipeLeftGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected4FingerSwipeLeftGestureQuickLaunchItem); }
        }
        private LaunchActionItem _selected4FingerSwipeRightGestureQuickLaunchItem;
        public LaunchActionItem Selected4FingerSwipeRightGestureQuickLaunchItem
        {
            get { return _selected4FingerSwipeRightGestureQuickLaunchItem; }
            set { _selected4FingerSwipeRightGestureQuickLaunchItem = value; if (mUseNotifyPropertyChanged) RaisePropertyChanged(() => Selected4FingerSwipeRightGestureQuickLaunchItem); }
        }
        
        /// <summary>
        /// Uses the equality-checked pattern and is not gated by mUseNotifyPropertyChanged, so it
        /// still notifies while gesture selections are suppressed.
        /// </summary>
        private bool _is3SwipeOn;
        public bool Is3SwipeOn
        {
            get { return _is3SwipeOn; }
            set { if (_is3SwipeOn == value) return; _is3SwipeOn = value; RaisePropertyChanged(() => Is3SwipeOn); }
        }
        /// <summary>
        /// Raises no notification of its own. Setting it to false, assigning several gesture
        /// selections and setting it back to true stores them without raising, and any refresh of
        /// those properties is then left to the caller.
        /// </summary>
        public bool UseNotifyPropertyChanged { get {return mUseNotifyPropertyChanged;} set {mUseNotifyPropertyChanged = value; } }
        #endregion

    }
    /// <summary>
    /// Plain data holder with auto-properties and no change notification. Editing Text or Value on
    /// an item already held in TouchGuardSelections is announced neither by this class nor by the
    /// collection, since ObservableCollection reports only adds, removes and replacements.
    /// </summary>
    public class TouchGuardOptionItem
    {
        public string Text { get; set; }
        public TouchGuardOptionType ActionType { get; set; }
        public int Value { get; set; }
    }
    /// <summary>
    /// Same shape as TouchGuardOptionItem but typed by LaunchActionType. One item type fills all
    /// ten gesture lists. No Equals override is declared, so two items with equal Text, ActionType
    /// and Value still compare as different objects.
    /// </summary>
    public class LaunchActionItem
    {
        public string Text { get; set; }
        public LaunchActionType ActionType { get; set; }
        public int Value { get; set; }
    }
}
