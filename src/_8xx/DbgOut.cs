namespace TalraVex._8xx
{
    //Debug trace of the registry read errors
    static class DbgOut
    {
        /// <summary>
        /// Debug.WriteLineIf is only compiled in when DEBUG is defined, so release builds write
        /// nothing.
        /// </summary>
        public static void WriteLineIf(bool bCondition, string strMessage)
        {
            System.Diagnostics.Debug.WriteLineIf(bCondition, strMessage);
        }
    }
}
