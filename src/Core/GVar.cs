namespace pellavel.Module
{
    /// <summary>
    /// Global settings.
    /// </summary>
    public static class GVar
    {
        public static class SVar
        {
            /// <summary>
            /// The database flag: while it is set, setters take values as they are and derived
            /// values are not recomputed.
            /// </summary>
            public static bool IsDbDr;
        }
    }
}
