using System.Linq;
using Xunit;

namespace Slot7.Tests
{
    public class RulesTests
    {
        const int e = Consts.emptySymbol;

        /// <summary>
        /// Payback 0 gives no win, a very high payback always the best paying combination
        /// </summary>
        [Fact]
        public void ComboGenFollowsPayback()
        {
            var pays = new int[Consts.symbolCount, Consts.reelCount];
            double payback;
            int lineCount;
            Assert.True(Program.ReadConfig(pays, out payback, out lineCount));
            var gen = new ComboGen(pays);
            for (int i = 0; i < 100; i++)
            {
                // Generation is random, so it is repeated; payback 0 always gives price 0 and a
                // huge payback always the top price pays[7, 4]
                Assert.Equal(0, gen.GetCombo(0).Price);
                Assert.Equal(pays[7, 4], gen.GetCombo(1e9).Price);
            }
        }

        /// <summary>
        /// A line is laid along its shape on free cells only; a taken cell refuses the whole line
        /// </summary>
        [Fact]
        public void FillIfEmptyRefusesTakenCell()
        {
            var field = new int[,] { { e, e, e, e, e }, { e, 3, e, e, e }, { e, e, e, e, e } };

            // e entries in the line are not written, so only the two 5s are placed
            Assert.True(Line.FillIfEmpty(field, new[] { 5, e, e, e, 5 }, 3));
            Assert.Equal(5, field[0, 0]);
            Assert.Equal(5, field[0, 4]);

            // The cell [2, 0] stays empty afterwards, so a refused line leaves nothing behind
            Assert.False(Line.FillIfEmpty(field, new[] { 6, 6, e, e, e }, 4));
            Assert.Equal(e, field[2, 0]);
        }

        /// <summary>
        /// Wins are read on the active lines only, and a count that pays 0 is no win
        /// </summary>
        [Fact]
        public void FindCombosReadsActiveLines()
        {
            Assert.True(Program.ReadConfig(Consts.pays, out Consts.payback, out Consts.lineCount));
            var field = new int[,] { { 4, 0, 2, 1, 4 }, { 5, 6, 3, 7, 0 }, { 2, 1, 4, 3, 2 } };

            var wins = Combiner.FindCombos(field, 5).Select(x => x.ToString());
            Assert.Equal(new[] { "3 symbols #4. Price 15", "3 symbols #2. Price 10" }, wins);
            Assert.Empty(Combiner.FindCombos(field, 3));
        }

        /// <summary>
        /// Gaps get symbols that the line doesn't hold yet, so they add no win
        /// </summary>
        [Fact]
        public void FillLineGapsAddsNoSymbolTwice()
        {
            var gen = new LineGen();
            for (int i = 0; i < 20; i++)
            {
                // Rebuilt each pass because FillLineGaps writes into it
                var line = new[] { 3, e, 3, e, e };
                gen.FillLineGaps(line);

                Assert.Equal(new[] { 3, 3 }, new[] { line[0], line[2] });
                Assert.DoesNotContain(e, line);
                // The two 3s plus three new symbols that differ from each other and from 3
                Assert.Equal(4, line.Distinct().Count());
            }
        }
    }
}
