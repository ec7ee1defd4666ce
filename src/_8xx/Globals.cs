namespace TalraVex._8xx
{
    //Off and on values of the driver's registry settings
    public enum Globals
    {
        OFF = 0,
        ON = 1
    }
}
