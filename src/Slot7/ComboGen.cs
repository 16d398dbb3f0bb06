using System;
using System.Linq;
using System.Collections.Generic;

namespace Slot7
{
    /// <summary>
    /// Generator of winning combinations
    /// </summary>
    class ComboGen
    {
        /// <summary>
        /// All possible win combinations for current pay table
        /// </summary>
        List<Combo> Combs;

        /// <summary>
        /// Sum of pay combination inverse values
        /// </summary>
        public double invSum = 0;

        Random rand = new Random(DateTime.Now.Millisecond);

        /// <summary>
        /// Initialize generator with current pay table
        /// </summary>
        /// <param name="payTable"></param>
        public ComboGen(int[,] payTable)
        {
            // One combo per pay-table cell: row i is the symbol, and column j means j+1 matching
            // symbols.
            Combs = new List<Combo>(payTable.Length);
            int p;
            for (int i = 0; i < payTable.GetLength(0); i++)
            {
                for (int j = 0; j < payTable.GetLength(1); j++)
                {
                    p = payTable[i, j];
                    Combs.Add(new Combo(i, j + 1, p));
                    invSum += (p == 0) ? 0 : 1.0 / p;
                }
            }
            
            //Sort combos by price
            var comboSorted = Combs.OrderBy(x => x.Price);
            // Highest price first; Reverse also reverses the order within equal prices.
            Combs = comboSorted.Reverse().ToList();
        }

        /// <summary>
        /// Selects combination depending on pay table and giving payback coefficient
        /// </summary>
        /// <param name="payBack"></param>
        /// <returns></returns>
        public Combo GetCombo(double payBack)
        {
            double count = Combs.Count();
            // randValue lies in [0, Count / payBack); for example, 40 combos at payBack 0.9 give
            // up to about 44.4.
            double randValue = rand.NextDouble() * count / payBack;
            double inverseSumm = 0;
            // Walks priced combos from the dearest. Each adds 1/price, so cheaper combos cover
            // wider ranges and are picked more often.
            foreach (Combo item in Combs.Where(x => x.Price != 0))
            {
                int price = item.Price;
                inverseSumm += 1.0 / price;
                if (inverseSumm >= randValue)
                    return item;
            }
            // Reached when randValue exceeds the summed inverses, or when payBack 0 makes it
            // infinite or NaN. Gives the lowest-priced combo.
            return Combs.Last();
        }
    }
}
