using System.IO;
using System.Linq;
using Xunit;

//Tests share Consts and the working directory
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Slot7.Tests
{
    public class ProgramTests
    {
        /// <summary>
        /// A spin with the shipped config shows exactly the paying combinations given, on a full 3x5 field
        /// </summary>
        [Fact]
        public void SpinShowsExactlyTheGivenWins()
        {
            // ReadConfig fills the shared Consts.pays that Pay reads below, so it must run before
            // the combinations are built
            Assert.True(Program.ReadConfig(Consts.pays, out Consts.payback, out Consts.lineCount));
            Assert.Equal(0.95, Consts.payback);
            Assert.Equal(5, Consts.lineCount);
            Assert.Equal(1000, Consts.pays[7, 4]);

            // Pay(0, 1) stays in the request even if it pays 0; such combinations are dropped from
            // the expected wins
            var combs = new[] { Pay(4, 3), Pay(2, 4), Pay(7, 2), Pay(2, 3), Pay(0, 1) };
            // Both sides are sorted as strings, so the order in which wins are found doesn't
            // matter
            var expected = combs.Where(x => x.Price > 0).Select(x => x.ToString()).OrderBy(x => x);
            var gen = new LineGen();
            int fields = 0;
            for (int i = 0; i < 300; i++)
            {
                int[,] field = Combiner.Combine(combs, gen);
                if (field == null)
                    continue;
                fields++;
                Assert.Equal(Consts.rowCount, field.GetLength(0));
                Assert.Equal(Consts.reelCount, field.GetLength(1));
                Assert.All(field.Cast<int>(), x => Assert.InRange(x, 0, Consts.symbolCount - 1));
                var wins = Combiner.FindCombos(field, Consts.lineCount).Select(x => x.ToString()).OrderBy(x => x);
                Assert.Equal(expected, wins);
            }
            Assert.True(fields > 0);
        }

        /// <summary>
        /// A missing and a malformed config are refused
        /// </summary>
        [Fact]
        public void BadConfigIsRefused()
        {
            string dir = Directory.GetCurrentDirectory();
            // An empty temp directory holds no paytable.cfg, so the first read must fail
            Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
            try
            {
                double payback;
                int lineCount;
                Assert.False(Program.ReadConfig(new int[Consts.symbolCount, Consts.reelCount], out payback, out lineCount));

                // The "five" entry is not a number
                File.WriteAllText("paytable.cfg", "0,0,5,10,50\n0,0,five,20,100\n0.95,5\n");
                Assert.False(Program.ReadConfig(new int[Consts.symbolCount, Consts.reelCount], out payback, out lineCount));
            }
            finally
            {
                // Restored so later tests find the shipped config in the working directory
                Directory.SetCurrentDirectory(dir);
            }
        }

        /// <summary>
        /// Combination of count symbols with its pay from the loaded pay table
        /// </summary>
        static Combo Pay(int symbol, int count)
        {
            // The pay table is indexed by count - 1, so count runs from 1 to Consts.reelCount
            return new Combo(symbol, count, Consts.pays[symbol, count - 1]);
        }
    }
}
