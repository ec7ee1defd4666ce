namespace TalraVex._8xx
{
    //Gesture actions, each value as the driver keeps it in the n...Action registry values
    public enum LaunchActionType
    {
        DoNothing = 0,
        OpenCharmBar = 4,
        LaunchApplication = 6,
        MinimizeAll = 7,
        BlankScreen = 8,
        LockComputer = 9,
        SwitchApps = 16,
        SwitchDesktops = 17,
        Cortana = 18,
        ActionCenter = 19,
        TaskView = 20,
        ShowDesktop = 21,
        NextTrack = 31,
        PreviousTrack = 32,
        VolumeUp = 33,
        VolumeDown = 34,
        PlayPause = 36,
        MiddleMouseButton = 37
    }
}
