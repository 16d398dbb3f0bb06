using System;
using System.Linq;
using System.Collections.Generic;

namespace Slot7
{
    /// <summary>
    /// Generator for lines
    /// </summary>
    class LineGen
    {
        Random rand = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Generates line with symbols depending on current win combination
        /// </summary>
        /// <param name="combo"></param>
        /// <returns></returns>
        public int[] GetLine(Combo combo)
        {

            List<int> line = new List<int>(Consts.reelCount);

            // Tail, combo run and head add up to reelCount. For example, Count 3 gives count 2, a
            // tail of 0 or 1, and a head of 2 minus the tail.
            int count = Consts.reelCount - combo.Count;

            //Generate random number of random non-winning symbols off the columns called "tail"
            int tailLength = rand.Next(count);

            //List of possible tail symbols. 
            List<int> possibleSymbs = Enumerable.Range(0, Consts.symbolCount).ToList();
            // Tail and head symbols differ from the combo symbol and from each other, so they add
            // no repeats.
            possibleSymbs.Remove(combo.Symbol);

            for (int i = 0; i < tailLength; i++)
            {
                int symb = possibleSymbs[rand.Next(possibleSymbs.Count)];
                possibleSymbs.Remove(symb);
                line.Add(symb);
            }

            for (int i = 0; i < combo.Count; i++)
                line.Add(combo.Symbol);

            int headLength = Consts.reelCount - tailLength - combo.Count;
            if (headLength < 0)
                throw new ArithmeticException("tail must be non-negative");

            for (int i = 0; i < headLength; i++)
            {
                int symb = possibleSymbs[rand.Next(possibleSymbs.Count)];
                possibleSymbs.Remove(symb);
                line.Add(symb);
            }
            return line.ToArray();

        }

        /// <summary>
        /// Generate line parsed by symbol positions
        /// </summary>
        /// <param name="combo"></param>
        /// <returns></returns>
        public int[] GetParsedLine(Combo combo)
        {
            int[] line = new int[Consts.reelCount];
            for (int i = 0; i < line.Length; i++)
                line[i] = Consts.emptySymbol;

            //Possible symbol positions
            List<int> availablePos = Enumerable.Range(0, Consts.reelCount).ToList();
            // Places Count copies at distinct random positions and leaves the rest empty; Count
            // must not exceed reelCount.
            for (int i = 0; i < combo.Count; i++)
            {
                //Get random position
                int randPos = availablePos[rand.Next(availablePos.Count)];
                availablePos.Remove(randPos);
                line[randPos] = combo.Symbol;
            }

            return line;
        }

        /// <summary>
        /// Fill empty symbols
        /// </summary>
        /// <param name="line"></param>
        public void FillLineGaps(int[] line)
        {
            // Gaps only take symbols not yet in the line and never repeat one, so the row itself
            // gains no new combo. Other lines crossing the row still can.
            var diffSymbs = line.Distinct();
            List<int> possibleSymbs = Enumerable.Range(0, Consts.symbolCount).ToList();
            foreach (var item in diffSymbs)
                possibleSymbs.Remove(item);

            
            for (int i = 0; i < line.Length; i++)
            {
                if (line[i] == Consts.emptySymbol)
                {
                    line[i] = possibleSymbs[rand.Next(possibleSymbs.Count)];
                    possibleSymbs.Remove(line[i]);
                }
            }
        }
    }
}
