using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Chess.Tests
{
    /// <summary>
    /// Names squares as "e2" (files a to h are columns 0 to 7, rank 8 is row 0) and plays moves
    /// such as "e2e4 e7e5" the way the window does: select the piece, then move to a highlighted
    /// square.
    /// </summary>
    static class Moves
    {
        public static RowCol At(string square)
        {
            return new RowCol('8' - square[1], square[0] - 'a');
        }

        public static void Play(Board board, string moves)
        {
            foreach (string move in moves.Split(' '))
            {
                board.selectPiece(At(move.Substring(0, 2)));
                RowCol to = At(move.Substring(2, 2));
                Assert.True(board.lastSelected != null && board.getSpace(to).IsHighlighted, move + " is not offered");
                board.movePiece(to);
            }
        }

        /// <summary>
        /// The highlighted squares, named and sorted, e.g. "e3 e4"
        /// </summary>
        public static string Highlighted(Board board)
        {
            var names = new List<string>();
            for (int row = 0; row < 8; row++)
                for (int col = 0; col < 8; col++)
                    if (board.getSpace(new RowCol(row, col)).IsHighlighted)
                        names.Add("" + (char)('a' + col) + (char)('8' - row));
            return string.Join(" ", names.OrderBy(n => n));
        }

        /// <summary>
        /// Empties every square but the two kings' home squares
        /// </summary>
        public static void Clear(Board board)
        {
            for (int row = 0; row < 8; row++)
                for (int col = 0; col < 8; col++)
                    if (!(board.getSpace(new RowCol(row, col)) is King))
                        board.setSpace(new RowCol(row, col), new EmptySpace());
        }
    }
}
