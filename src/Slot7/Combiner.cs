using System;
using System.Linq;
using System.Collections.Generic;

namespace Slot7
{
    /// <summary>
    /// Builds a field whose active lines show exactly the given priced combos and no other paying
    /// combination. Returns null if the bounded random attempts all fail.
    /// </summary>
    static class Combiner
    {
        static int maxTries = 10;
        static Random rand = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Combines list of winCombos using genereting lineGen
        /// </summary>
        /// <param name="combs"></param>
        /// <param name="gen"></param>
        /// <returns></returns>
        public static int[,] Combine(IEnumerable<Combo> combs, LineGen gen)
        {
            // field holds only accepted placements; sample is a scratch copy, so a failed attempt
            // never changes field.
            int[,] field = new int[Consts.rowCount, Consts.reelCount];
            int[,] sample = new int[Consts.rowCount, Consts.reelCount];

            //Initialize field with negative symbol
            for (int i = 0; i < Consts.rowCount; i++)
            {
                for (int j = 0; j < Consts.reelCount; j++)
                    field[i, j] = Consts.emptySymbol;
            }

            // Lazy query over combs; zero-price combos are left out of the allowed set.
            var goodCombos = combs.Where(x => x.Price > 0);
            // Sorted by price, then count, descending, so the most valuable combos are placed
            // while the field is emptiest.
            var combList = combs.OrderByDescending(x => x).ToList();
            bool success = true;
            int combosCount = combList.Count(x => x.Count > 1);

            //Place all not 0-price combinations on lines.
            for (int i = 0; i < combosCount; i++)
            {
                success = false;

                //Try to place i-th combination.
                //If can't try it again maxTries times.
                for (int k = 0; k < maxTries; k++)
                {
                    int[] line = gen.GetParsedLine(combList[i]);
                    CopyField(field, sample);
                    // Picks a random line in [0, lineCount); placement fails if any cell the combo
                    // needs is already taken.
                    success = Line.FillIfEmpty(sample, line, rand.Next(Consts.lineCount));

                    if (success)
                    {
                        try
                        {
                            //Try to find combs and check for redundanancy
                            bool redundancyFree = IsNoRedundantCombos(goodCombos, sample, false);

                            if (redundancyFree)
                            {
                                CopyField(sample, field);
                                break;
                            }
                        }
                        catch { }
                        // Reached when the check failed or threw; keeps success false if every try
                        // fails.
                        success = false;
                    }
                }
            }

            //Check it one more time
            if (success && IsNoRedundantCombos(goodCombos, field, true))
            {
                //If it's successful - try to fill empty symbols
                for (int i = 0; i < maxTries; i++)
                {
                    // Each attempt restarts from the unfilled field, because filling gaps may
                    // create extra combos on the diagonal lines.
                    CopyField(field, sample);
                    TryFillGaps(sample, gen);
                    if (IsNoRedundantCombos(goodCombos, sample, true))
                        return sample;
                }
            }

            // Program redraws a new set of combos when it gets null.
            return null;
        }
        
        /// <summary>
        /// Checks that there is no redundant price combinations on the field
        /// </summary>
        /// <param name="winCombos"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        static bool IsNoRedundantCombos(IEnumerable<Combo> winCombos, int[,] field, bool finalCheck)
        {
            List<Combo> combos;
            try
            {
                combos = FindCombos(field, Consts.lineCount);
                // Every found combo must be allowed. With finalCheck the counts must match too:
                // two requested 3-of-symbol-2 combos need exactly two on the field.
                return combos.All(x => winCombos.Contains(x)) && 
                    (!finalCheck || winCombos.All(x => combos.Count(y => y.Equals(x)) == winCombos.Count(y => y.Equals(x)))); //there should be same win combinations
            }
            catch
            {
                // Any exception, such as a line index beyond the defined lines, counts as a failed
                // check.
                return false;
            }
        }

        /// <summary>
        /// Copies field state from one to another
        /// </summary>
        /// <param name="from"></param>
        /// <param name="to"></param>
        static void CopyField(int[,] from, int[,] to)
        {
            for (int i = 0; i < Consts.rowCount; i++)
            {
                for (int j = 0; j < Consts.reelCount; j++)
                    to[i, j] = from[i, j];
            }
        }

        /// <summary>
        /// Finds all combos in current field
        /// </summary>
        /// <param name="field"></param>
        /// <param name="lineCount"></param>
        /// <returns></returns>
        internal static List<Combo> FindCombos(int[,] field, int lineCount)
        {
            List<Combo> combos = new List<Combo>();
            for (int i = 0; i < lineCount; i++)
            {
                int[] line = Line.GetLine(field, i);
                List<Combo> cb = FindCombo(line);
                if (cb != null)
                    combos.AddRange(cb);
            }
            return combos;
        }

        /// <summary>
        /// Finds all combos in symbols sequence
        /// </summary>
        /// <param name="line"></param>
        /// <returns></returns>
        static List<Combo> FindCombo(int[] line)
        {
            // Symbols count anywhere on the line, not only when adjacent: {2,5,2,-1,2} gives
            // symbol 2 with count 3, priced pays[2,2].
            var symbs = line.Where(x => x != Consts.emptySymbol).Distinct();
            List<Combo> combos = new List<Combo>();
            int count;
            int price;
            foreach (int symb in symbs)
            {
                count = line.Count(x => x == symb);
                if (count > 1)
                {
                    price = Consts.pays[symb, count-1];
                    combos.Add(new Combo(symb, count, price));
                }
            }

            // Combos whose pay-table entry is 0 are not wins.
            List<Combo> goodCombos = combos.Where(x => x.Price > 0).ToList();

            return goodCombos;
        }

        /// <summary>
        /// Fill gaps in field with random symbols
        /// </summary>
        /// <param name="field"></param>
        /// <param name="gen"></param>
        /// <returns></returns>
        static bool TryFillGaps(int[,] field, LineGen gen)
        {
            for (int i = 0; i < Consts.rowCount; i++)
            {
                int[] line = Line.GetLine(field, i);
                gen.FillLineGaps(line);
                for (int j = 0; j < line.Length; j++)
                    field[i, j] = line[j];
            }
            return true;
        }
    }
}
