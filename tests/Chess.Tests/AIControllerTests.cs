/*
 * Checks the computer player through Board alone, with no window. Every level must make a move the
 * board itself offers White and pass the turn, and level 2 must choose the capture worth the most
 * points.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;
using static Chess.Tests.Moves;

namespace Chess.Tests
{
    public class AIControllerTests
    {
        [Theory]
        [InlineData(1)]
        [InlineData(2)]
        [InlineData(3)]
        public void EachLevelMakesOneLegalMoveForTheSideToMove(int level)
        {
            var board = new Board();
            Play(board, "e2e4 d7d5");
            // The legal moves are gathered before the computer moves, because afterwards the
            // position has changed and possibleMoves would answer for the new one.
            var legal = new List<KeyValuePair<RowCol, RowCol>>();
            for (int row = 0; row < 8; row++)
                for (int col = 0; col < 8; col++)
                {
                    var from = new RowCol(row, col);
                    if (board.getSpace(from) is Piece piece && piece.IsWhite)
                        legal.AddRange(board.possibleMoves(from).Select(to => new KeyValuePair<RowCol, RowCol>(from, to)));
                }

            board.whiteAI.Level = level;
            board.whiteAI.move();

            Assert.Equal("Black", board.getTurn());
            // The move made is recognized as a legal pair whose start square is now empty and
            // whose target holds a white piece.
            Assert.Contains(legal, m => board.getSpace(m.Key) is EmptySpace &&
                                        board.getSpace(m.Value) is Piece piece && piece.IsWhite);
        }

        [Fact]
        public void LevelTwoTakesTheMostValuablePieceItCan()
        {
            var board = new Board();
            // After these moves the black queen stands on e5, where the knight on f3 can take it;
            // the pawn on e4 could take d5 instead. A score of 9 shows that the queen was chosen.
            Play(board, "e2e4 d7d5 g1f3 d8d6 a2a3 d6e5");
            board.whiteAI.Level = 2;
            board.whiteAI.move();
            Assert.IsType<Knight>(board.getSpace(At("e5")));
            Assert.Equal(9, board.whiteScore);
        }
    }
}
