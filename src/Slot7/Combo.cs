/*
 * Describes a win as a symbol, how many times it appears on a line, and its pay. Combos order by
 * price, then count, which Combiner uses to place the most valuable first. They are equal only
 * when all three values match, which the redundancy checks rely on through Contains and Equals.
 */
using System;
using System.Linq;

namespace Slot7
{
    /// <summary>
    /// Wincombo class implementation
    /// </summary>
    class Combo : IComparable, IComparable<Combo>, IEquatable<Combo>
    {
        int symbol;
        int count;
        int price;

        public int Symbol
        {
            get { return symbol; }
            private set { symbol = value; }
        }

        public int Count
        {
            get { return count; }
            private set { count = value; }
        }

        public int Price
        {
            get { return price; }
            private set { price = value; }
        }

        public Combo(int symbol, int count, int price)
        {
            this.Symbol = symbol;
            this.Count = count;
            this.Price = price;
        }

        public override string ToString()
        {
            // A count of one is a lone symbol; ComboGen builds such entries from the first
            // pay-table column.
            if (Count == 1)
                return String.Format("No combination");
            return String.Format("{0} symbols #{1}. Price {2}", Count, Symbol, Price);
        }

        public int CompareTo(object obj)
        {
            var combo = obj as Combo;
            if (combo != null)
                return this.CompareTo(combo);
            else
                throw new ArgumentException("It's supposed to be Combo");
        }

        /// <summary>
        /// Equal prices fall back to count: two price-10 combos of 3 and 4 symbols rank the
        /// 4-symbol one higher.
        /// </summary>
        public int CompareTo(Combo other)
        {
            int res = this.Price.CompareTo(other.Price);
            if (res != 0)
                return res;
            else
                return this.Count.CompareTo(other.Count);
        }

        public bool Equals(object obj)
        {
            var combo = obj as Combo;
            if (combo == null)
                return false;
            else
                return this.Equals(combo);
        }

        public bool Equals(Combo other)
        {
            return other.Symbol == this.Symbol && other.Count == this.Count && other.Price == this.Price;
        }

        /// <summary>
        /// The offsets keep a zero symbol or price from zeroing the product: symbol 0, count 2,
        /// price 0 gives 1 * 12 * 1000 = 12000.
        /// </summary>
        public override int GetHashCode()
        {
            int h1 = (Symbol + 1).GetHashCode();
            int h2 = (Count + 10).GetHashCode();
            int h3 = (Price + 1000).GetHashCode();
            return h1 * h2 * h3;
        }
    }
}
