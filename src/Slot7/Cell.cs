/*
 * Holds a grid position fixed at construction: X is the reel column and Y the row, as Line indexes
 * the field.
 */
namespace Slot7
{
    /// <summary>
    /// Field cell class
    /// </summary>
    class Cell
    {
        int x;
        int y;

        public int X
        {
            get { return x; }
            private set { x = value; }
        }

        public int Y
        {
            get { return y; }
            private set { y = value; }
        }

        public Cell(int x, int y)
        {
            this.X = x;
            this.Y = y;
        }
    }
}
