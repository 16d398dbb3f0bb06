/*
 * Maps each of five pay lines onto field cells, and reads or writes a line's symbols through that
 * map.
 */
namespace Slot7
{
    static class Line
    {
        /// <summary>
        /// Row n gives line n's cell on each reel: three straight rows, then a V and an inverted V;
        /// lineNumber must be 0 to 4.
        /// </summary>
        static Cell[,] cells = new Cell[,]
        {
            {new Cell(0,0), new Cell(1,0), new Cell(2,0), new Cell(3,0), new Cell(4,0) },
            {new Cell(0,1), new Cell(1,1), new Cell(2,1), new Cell(3,1), new Cell(4,1) },
            {new Cell(0,2), new Cell(1,2), new Cell(2,2), new Cell(3,2), new Cell(4,2) },
            {new Cell(0,0), new Cell(1,1), new Cell(2,2), new Cell(3,1), new Cell(4,0) },
            {new Cell(0,2), new Cell(1,1), new Cell(2,0), new Cell(3,1), new Cell(4,2) },
        };

        /// <summary>
        /// Nothing is written unless every non-empty symbol lands on an empty cell, so a failed
        /// placement leaves the field unchanged; empty entries never overwrite.
        /// </summary>
        public static bool FillIfEmpty(int[,] field, int[] line, int lineNumber)
        {
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] != Consts.emptySymbol && field[cells[lineNumber, i].Y, cells[lineNumber, i].X] != Consts.emptySymbol)
                    return false;
            }

            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] != Consts.emptySymbol)
                    field[cells[lineNumber, i].Y, cells[lineNumber, i].X] = line[i];
            }
            return true;
        }

        public static int[] GetLine(int[,] field, int lineNumber)
        {
            int[] res = new int[Consts.reelCount];
            for (int i = 0; i < res.Length; i++)
            {
                res[i] = field[cells[lineNumber, i].Y, cells[lineNumber, i].X];
            }
            return res;
        }
    }
}
