/*
 * Loads the pay table, payback and line count from paytable.cfg into Consts, then repeatedly draws
 * one combo per line and asks Combiner to lay them out until it returns a field. The grid is
 * printed row by row, followed by the paying combos. ComboGen, Combiner and Line read the static
 * Consts values, so ReadConfig must succeed before any of them is used.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.IO;
using System.Globalization;

namespace Slot7
{
    class Program
    {
        static void Main(string[] args)
        {
            List<Combo> Combs = new List<Combo>();

            // The pay table is filled in place, and payback and line count are written straight
            // into Consts.
            if (!ReadConfig(Consts.pays, out Consts.payback, out Consts.lineCount))
            {
                Console.WriteLine("There is no config file or wrong configuration!");
            }
            else
            {
                int[,] field = null;
                ComboGen comGen = new ComboGen(Consts.pays);
                LineGen lineGen = new LineGen();

                // Combine returns null when the drawn combos can't be placed without extra or
                // missing wins, so each round draws a fresh set; there is no round limit.
                do
                {
                    Combs = new List<Combo>(Consts.lineCount);
                    for (int i = 0; i < Consts.lineCount; i++)
                        Combs.Add(comGen.GetCombo(Consts.payback));

                    field = Combiner.Combine(Combs, lineGen);
                }
                while (field == null);
                
                PrintField(field);
                // Only combos with a positive price are listed.
                foreach (var item in Combs.Where(x => x.Price > 0))
                    Console.WriteLine(item);
            }
            Console.ReadKey();
        }

        /// <summary>
        /// Prints field to console
        /// </summary>
        /// <param name="field"></param>
        static void PrintField(int[,] field)
        {
            // Each field row prints on its own console line, symbols separated by spaces.
            for (int i = 0; i < field.GetLength(0); i++)
            {
                for (int j = 0; j < field.GetLength(1); j++)
                    Console.Write("{0} ", field[i, j]);

                Console.WriteLine();
            }
        }

        /// <summary>
        /// Reads pay table from config
        /// </summary>
        /// <param name="payTable"></param>
        /// <param name="payback"></param>
        /// <param name="lineCount"></param>
        /// <returns></returns>
        internal static bool ReadConfig(int[,] payTable, out double payback, out int lineCount)
        {
            // Each line of exactly five comma-separated integers becomes the next pay-table row.
            // The first line of any other length stops reading and gives payback and line count
            // from its first two fields, e.g. "0.95,5". A missing file, a bad integer or too many
            // rows ends in the catch, which returns false with zeros.
            try
            {
                StreamReader sr = new StreamReader("paytable.cfg");
                int i = 0;
                string[] paybackLines = null;
                string s = null;
                while ((s = sr.ReadLine()) != null)
                {
                    string[] line = s.Split(',');
                    paybackLines = line;
                    if (line.Length == Consts.reelCount)
                    {
                        var intLine = line.Select(x => Convert.ToInt32(x)).ToArray();
                        for (int j = 0; j < intLine.Length; j++)
                        {
                            payTable[i, j] = intLine[j];
                        }
                        i++;
                    }
                    else
                    {
                        break;
                    }
                }
                // A payback that fails to parse becomes 0 without failing the read.
                double.TryParse(paybackLines[0], NumberStyles.Number, CultureInfo.InvariantCulture, out payback);
                lineCount = Convert.ToInt32(paybackLines[1]);
                return true;
            }
            catch
            {
                payback = 0;
                lineCount = 0;
                return false;
            }
  
        }

        /// <summary>
        /// Prints one line to console
        /// </summary>
        /// <param name="line"></param>
        static void PrintLine(int[] line)
        {
            // Uses the same format as one row of PrintField.
            for (int i = 0; i < line.Length; i++)
                Console.Write("{0} ", line[i]);
            Console.WriteLine();
        }
    }
}
