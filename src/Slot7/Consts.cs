namespace Slot7
{
    /// <summary>
    /// All necessary constants and parametres
    /// </summary>
    static class Consts
    {
        /// <summary>
        /// Count of reels (columns)
        /// </summary>
        public const int reelCount = 5;
        /// <summary>
        /// Count of rows
        /// </summary>
        public const int rowCount = 3;

        /// <summary>
        /// Count of possible symbols
        /// </summary>
        public const int symbolCount = 8;
        /// <summary>
        /// Symbol 'empty'
        /// </summary>
        public const int emptySymbol = -1;

        /// <summary>
        /// PayTable
        /// </summary>
        public static int[,] pays = new int[Consts.symbolCount, Consts.reelCount];

        /// <summary>
        /// Payback
        /// </summary>
        public static double payback = 0.0;

        /// <summary>
        /// Number of activated lines
        /// </summary>
        public static int lineCount = 0;
    }
}
