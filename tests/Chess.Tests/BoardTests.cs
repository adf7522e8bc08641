/*
 * Tests the rules in Board through the same select-then-move calls that the window makes, using
 * the square names and helpers from Moves. Positions are reached either by playing legal moves
 * from the start or by clearing the board to its two kings and placing pieces with setSpace. Row 0
 * is Black's back rank and row 7 is White's.
 */
using Xunit;
using static Chess.Tests.Moves;

namespace Chess.Tests
{
    public class BoardTests
    {
        /// <summary>
        /// Assert.IsType returns the space already cast, so one call checks the type and gives
        /// access to the colour.
        /// </summary>
        static void AssertPiece<T>(Board board, string square, bool isWhite) where T : Piece
        {
            Piece piece = Assert.IsType<T>(board.getSpace(At(square)));
            Assert.Equal(isWhite, piece.IsWhite);
        }

        [Fact]
        public void NewBoardHasTheStartingPositionWithWhiteToMove()
        {
            var board = new Board();
            // Both back ranks read the same from column a to h, so rows 0 and 7 are checked
            // against this one array.
            TypeOfSpace[] backRank = { TypeOfSpace.Rook, TypeOfSpace.Knight, TypeOfSpace.Bishop, TypeOfSpace.Queen,
                                       TypeOfSpace.King, TypeOfSpace.Bishop, TypeOfSpace.Knight, TypeOfSpace.Rook };
            for (int col = 0; col < 8; col++)
            {
                Assert.Equal(backRank[col], board.getSpace(new RowCol(0, col)).Type);
                Assert.Equal(TypeOfSpace.Pawn, board.getSpace(new RowCol(1, col)).Type);
                for (int row = 2; row <= 5; row++)
                    Assert.IsType<EmptySpace>(board.getSpace(new RowCol(row, col)));
                Assert.Equal(TypeOfSpace.Pawn, board.getSpace(new RowCol(6, col)).Type);
                Assert.Equal(backRank[col], board.getSpace(new RowCol(7, col)).Type);
                Assert.False(((Piece)board.getSpace(new RowCol(1, col))).IsWhite);
                Assert.True(((Piece)board.getSpace(new RowCol(6, col))).IsWhite);
            }
            Assert.Equal("White", board.getTurn());
            Assert.False(board.gameOver());
        }

        [Fact]
        public void SelectingAPieceHighlightsExactlyItsMovesAndClearsTheLastSelection()
        {
            var board = new Board();
            board.selectPiece(At("e2"));
            Assert.Equal("e3 e4", Highlighted(board));
            board.selectPiece(At("g1"));
            // The knight's other squares, d2 and e2, hold its own pawns and are not offered.
            Assert.Equal("f3 h3", Highlighted(board));
            Assert.False(((Piece)board.getSpace(At("e2"))).IsSelected);
            Assert.True(((Piece)board.getSpace(At("g1"))).IsSelected);
        }

        [Fact]
        public void AnEmptySquareTheOtherSidesPieceOrAPieceWithNoMoveSelectsNothing()
        {
            var board = new Board();
            // e4 is empty, e7 is Black's pawn while White is to move, and the a1 rook is boxed in.
            // Each round first selects e2, so there is a selection that must be cleared.
            foreach (string square in new[] { "e4", "e7", "a1" })
            {
                board.selectPiece(At("e2"));
                board.selectPiece(At(square));
                Assert.Null(board.lastSelected);
                Assert.Equal("", Highlighted(board));
            }
        }

        [Fact]
        public void APinnedPieceMovesOnlyAlongThePin()
        {
            var board = new Board();
            // The bishop on b4 pins the d2 bishop to the king on e1 along b4-c3-d2-e1, so it may
            // only step to c3 or take the pinner.
            Play(board, "d2d4 e7e6 c1d2 f8b4");
            board.selectPiece(At("d2"));
            Assert.Equal("b4 c3", Highlighted(board));
        }

        [Fact]
        public void ASideInCheckIsOfferedOnlyMovesThatEndTheCheck()
        {
            var board = new Board();
            // The d2 pawn has left, so Bb4 checks e1 through c3 and d2. The b1 knight can block on
            // either square, but the g1 knight's moves block nothing, so selecting it is refused.
            Play(board, "d2d4 e7e5 d4e5 f8b4");
            Assert.True(board.whiteCheck);
            board.selectPiece(At("b1"));
            Assert.Equal("c3 d2", Highlighted(board));
            board.selectPiece(At("g1"));
            Assert.Null(board.lastSelected);
            Play(board, "b1c3");
            Assert.False(board.whiteCheck);
        }

        [Fact]
        public void OnlyAMoveToAHighlightedSquareMovesScoresAndPassesTheTurn()
        {
            var board = new Board();
            Play(board, "e2e4 d7d5");
            board.selectPiece(At("e4"));
            // e6 is not highlighted, so nothing moves, the selection is dropped and White keeps
            // the turn.
            board.movePiece(At("e6"));
            AssertPiece<Pawn>(board, "e4", true);
            Assert.IsType<EmptySpace>(board.getSpace(At("e6")));
            Assert.Equal("White", board.getTurn());
            Assert.Null(board.lastSelected);

            Play(board, "e4d5");
            AssertPiece<Pawn>(board, "d5", true);
            Assert.IsType<EmptySpace>(board.getSpace(At("e4")));
            Assert.Equal(1, board.whiteScore);
            Assert.Equal(0, board.blackScore);
            Assert.Equal("Black", board.getTurn());
        }

        [Fact]
        public void CastlingOnBothWingsBringsTheRookOverTheKing()
        {
            var board = new Board();
            // Bishop and knight moves clear f1 and g1 for White and b8, c8 and d8 for Black, and
            // the other moves only pass the turn.
            Play(board, "e2e4 d7d6 g1f3 c8e6 f1c4 b8c6 e1g1 d8d7 a2a3 e8c8");
            AssertPiece<King>(board, "g1", true);
            AssertPiece<Rook>(board, "f1", true);
            Assert.IsType<EmptySpace>(board.getSpace(At("h1")));
            AssertPiece<King>(board, "c8", false);
            AssertPiece<Rook>(board, "d8", false);
            Assert.IsType<EmptySpace>(board.getSpace(At("a8")));

            // the king never crosses b1, so the bishop on f5 does not stop the castle
            board = new Board();
            // The queen on b3, the knight on c3 and the bishop on f4 clear b1, c1 and d1. The
            // Black moves after Bf5 only pass the turn.
            Play(board, "c2c4 d7d6 d1b3 c8f5 b1c3 a7a6 d2d4 h7h6 c1f4 a6a5 e1c1");
            AssertPiece<King>(board, "c1", true);
            AssertPiece<Rook>(board, "d1", true);
        }

        [Fact]
        public void EnPassantTakesThePawnThatJustMovedTwoAndOnlyOnTheNextMove()
        {
            var board = new Board();
            // d7d5 lands beside the white pawn on e5, so e5 may take on d6 in passing. The pawn
            // removed is the one on d5, worth 1 point.
            Play(board, "e2e4 a7a6 e4e5 d7d5");
            board.selectPiece(At("e5"));
            Assert.Equal("d6 e6", Highlighted(board));
            Play(board, "e5d6");
            Assert.IsType<EmptySpace>(board.getSpace(At("d5")));
            Assert.Equal(1, board.whiteScore);

            board = new Board();
            // One move pair later the chance is gone and only e6 remains.
            Play(board, "e2e4 a7a6 e4e5 d7d5 h2h3 h7h6");
            board.selectPiece(At("e5"));
            Assert.Equal("e6", Highlighted(board));
        }

        [Fact]
        public void APawnOnTheLastRankBecomesAQueen()
        {
            var board = new Board();
            // The score adds up as pawn g5 (1), pawn h6 (1) and knight g8 (3), which shows that
            // promoting to a queen adds no points of its own.
            Play(board, "h2h4 g7g5 h4g5 h7h6 g5h6 a7a6 h6h7 a6a5 h7g8");
            AssertPiece<Queen>(board, "g8", true);
            Assert.Equal(5, board.whiteScore);
        }

        [Fact]
        public void CheckmateEndsTheGame()
        {
            var board = new Board();
            // After f3, e5 and g4 the diagonal h4-e1 is open, and Qh4 mates.
            Play(board, "f2f3 e7e5 g2g4");
            Assert.False(board.gameOver());
            Play(board, "d8h4");
            Assert.True(board.whiteCheck);
            Assert.True(board.blackHasWon);
            Assert.False(board.whiteHasWon);
            Assert.True(board.gameOver());
        }

        [Fact]
        public void ASideWithNoMoveAndNotInCheckIsStalemated()
        {
            var board = new Board();
            // Only the kings on e1 and e8 remain, and it is still White's move. After Qd6 the
            // queen covers d7, d8, e7 and f8 and the pawn covers f7, so Black has no move and is
            // not in check.
            Clear(board);
            board.setSpace(At("d1"), new Queen(true));
            board.setSpace(At("g6"), new Pawn(true));
            Play(board, "d1d6");
            Assert.False(board.blackCheck);
            Assert.True(board.stalemate);
            Assert.False(board.draw || board.threefold || board.whiteHasWon);
            Assert.True(board.gameOver());
        }

        [Fact]
        public void RepeatingTheSameMovesThreeTimesIsADraw()
        {
            var board = new Board();
            // The f3-f5 attempt is refused and does not pass the turn. The starting position with
            // White to move comes up at the start, after the fourth move and after the eighth
            // move, f6g8, which makes the third time.
            Play(board, "g1f3 g8f6 f3g1 f6g8 g1f3 g8f6");
            board.selectPiece(At("f3"));
            board.movePiece(At("f5"));
            Play(board, "f3g1 f6g8 g1f3 g8f6 f3g1");
            Assert.False(board.gameOver());
            Play(board, "f6g8");
            Assert.True(board.threefold);
            Assert.True(board.gameOver());
        }

        [Fact]
        public void OnlyTheKingsLeftIsADraw()
        {
            var board = new Board();
            Clear(board);
            // The white king takes the lone knight, leaving only the two kings.
            board.setSpace(At("d2"), new Knight(false));
            Play(board, "e1d2");
            Assert.True(board.draw);
            Assert.True(board.gameOver());
        }
    }
}
