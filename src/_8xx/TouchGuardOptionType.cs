namespace TalraVex._8xx
{
    //Touch guard levels, as the driver keeps them in TouchGuardLevel
    public enum TouchGuardOptionType
    {
        None = 0,
        Strong = 1,
        Stronger = 2,
        Strongest = 3
    }
}
