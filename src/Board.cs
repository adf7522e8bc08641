/*
 * Holds an 8x8 chess position and applies the rules to it. setBoard lays out the opening;
 * selectPiece highlights a piece's legal destinations; movePiece carries out a move to a
 * highlighted square, handling captures, en passant, promotion and castling, then hands over the
 * turn and updates the check, mate and draw flags. Move generation has two stages: the per-piece
 * methods list pseudo-legal squares, and possibleMoves passes them through checkMoves, which
 * briefly edits the grid to reject moves that leave the mover's king attacked. isSquareAttacked is
 * the shared attack test for king moves, check filtering and the end-of-move check flags. The turn
 * flag, check flags and king positions are state that most methods read, so movePiece must keep
 * them current.
 */
using System;
using System.Collections.Generic;

namespace Chess
{
    public class Board
    {
        /// <summary>
        /// Indexed [row, col], with both running from 0 to 7. setBoard puts black's back rank on
        /// row 0 and white's on row 7, so white pawns advance toward row 0 and black pawns toward
        /// row 7. Every square holds a Space object and never null, because the highlight loops
        /// read a property of all 64.
        /// </summary>
        private Space [,] board;
        /// <summary>
        /// Kept in step with each king's square by setBoard and movePiece, so check tests read
        /// these instead of searching the grid. Code that moves a king without updating them makes
        /// check detection look at the wrong square.
        /// </summary>
        RowCol wKingPos;
        RowCol bKingPos;
        /// <summary>
        /// Each side's running total: the Value of every Space its pieces land on, plus 1 for each
        /// en passant capture, added in movePiece.
        /// </summary>
        public int whiteScore = 0;
        public int blackScore = 0;
        /// <summary>
        /// Recomputed for both colors at the end of every movePiece call. checkMoves, checkmate and
        /// getStalemate read them.
        /// </summary>
        public bool whiteCheck = false;
        public bool blackCheck = false;
        /// <summary>
        /// True while white is to move. In this class only switchPlayers flips it; selectPiece,
        /// checkMoves, getStalemate, timesAttacked and timesDefended all read it.
        /// </summary>
        public bool isWhitesTurn = true;
        public bool whiteHasWon = false;
        public bool blackHasWon = false;
        /// <summary>
        /// movePiece sets this whenever getStalemate returns true, which includes threefold
        /// repetition and the two-piece draw, so gameOver catches all three through this one flag.
        /// </summary>
        public bool stalemate = false;
        public bool draw = false;
        /// <summary>
        /// Set together with a true return from getStalemate when both sides repeat their moves;
        /// nothing else in this class reads it.
        /// </summary>
        public bool threefold = false;
        /// <summary>
        /// Square of the currently selected piece, or null. selectPiece sets it only for a piece of
        /// the side to move that has at least one legal move; movePiece needs it non-null and
        /// clears it afterward.
        /// </summary>
        public RowCol lastSelected = null;
        /// <summary>
        /// Destination squares of each side's recent moves, newest at index 0 and never more than
        /// six; getStalemate compares them to detect repetition.
        /// </summary>
        List<RowCol> last6WhiteMoves;
        List<RowCol> last6BlackMoves;
        /// <summary>
        /// Both controllers are built in the constructor with a reference to this board; nothing
        /// else in this class uses them.
        /// </summary>
        public AIController whiteAI;
        public AIController blackAI;

        /// <summary>
        /// setBoard runs first, so every square and both king positions exist before the rest of
        /// the object is built.
        /// </summary>
        public Board()
        {
            board = new Space[8, 8];
            setBoard();
            whiteAI = new AIController(1, false, true, this);
            blackAI = new AIController(1, false, false, this);
            last6WhiteMoves = new List<RowCol>();
            last6BlackMoves = new List<RowCol>();
        }

        /// <summary>
        /// Writes the full starting position into all 64 squares and resets the two king positions
        /// to match. It does not reset scores, flags, the turn or the move history.
        /// </summary>
        public void setBoard()
        {
            //set the pawns

            for (int i = 0; i < 8; i++)
            {
                board[1, i] = new Pawn(false);
            }

            // Rows 2 through 5 get EmptySpace objects, so no square is left null.
            for (int i = 2; i <= 5; i++)
            {
                for (int j = 0; j <= 7; j++)
                {
                    board[i, j] = new EmptySpace();
                }
            }

            for (int i = 0; i < 8; i++)
            {
                board[6, i] = new Pawn(true);
            }

            //set the rooks
            board[0, 0] = new Rook(false);
            board[0, 7] = new Rook(false);
            board[7, 0] = new Rook(true);
            board[7, 7] = new Rook(true);

            //set the knights
            board[0, 1] = new Knight(false);
            board[0, 6] = new Knight(false);
            board[7, 1] = new Knight(true);
            board[7, 6] = new Knight(true);

            //set the bishops
            board[0, 2] = new Bishop(false);
            board[0, 5] = new Bishop(false);
            board[7, 2] = new Bishop(true);
            board[7, 5] = new Bishop(true);

            //set the queen 
            board[0, 3] = new Queen(false);
            board[7, 3] = new Queen(true);

            //set the king
            board[0, 4] = new King(false);
            board[7, 4] = new King(true);

            // These must agree with the King placements just above, because check tests read them
            // rather than scanning for kings.
            wKingPos = new RowCol(7, 4);
            bKingPos = new RowCol(0, 4);
        }

        /**
        * 
        * v v GENERAL FUNCTIONS v v
        * 
        * */

        public Space getSpace(RowCol pos)
        {
            // No range check here: an out-of-range row or column throws IndexOutOfRangeException,
            // so callers such as the move generators test bounds first, as isTakeable does.
            return board[pos.Row, pos.Col];
        }

        /// <summary>
        /// checkMoves and timesDefended use this to edit the grid temporarily; each such edit is
        /// undone by a matching call with the saved Space.
        /// </summary>
        public void setSpace(RowCol pos, Space space)
        {
            board[pos.Row, pos.Col] = space;
        }

        /// <summary>
        /// Clears any previous selection and all highlights. Then, if the square holds a piece of
        /// the side to move with at least one legal move, it marks that piece selected, remembers
        /// it in lastSelected and highlights each destination; movePiece later accepts only a
        /// highlighted destination. Clicking an empty square, an opponent's piece or a piece with
        /// no moves leaves nothing selected.
        /// </summary>
        public void selectPiece(RowCol space)
        {
            int row = space.Row;
            int col = space.Col;
            // The cast assumes lastSelected still points at a piece. movePiece resets lastSelected
            // to null after each attempt, so it never points at a square the piece has left.
            if (lastSelected != null)
                (board[lastSelected.Row, lastSelected.Col] as Piece).IsSelected = false;
            lastSelected = null;

            //deselect everything
            for (int i=0; i < 8; i++)
            {
                for (int j=0; j< 8; j++)           
                {
                    board[i, j].IsHighlighted = false;
                }
            }

            // The range test comes before any indexing with row and col, so an off-board position
            // just clears the selection.
            if ((row >= 0 && row <= 7) && (col >= 0 && col <= 7) && board[row, col] is Piece)
            {
                // Computed before the turn test. The list is already filtered by checkMoves, so a
                // piece that cannot legally move is never selected.
                List<RowCol> possible = possibleMoves(space);

                //if it is not the right players turn, do not select
                if (possible.Count > 0 && (board[row, col] as Piece).IsWhite == isWhitesTurn)
                {
                    ((Piece)board[row, col]).IsSelected = true;
                    // The only place where lastSelected becomes non-null.
                    lastSelected = space;

                    foreach (RowCol move in possible)
                    {
                        board[move.Row, move.Col].IsHighlighted = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the move from lastSelected to endPos only if the piece is selected and endPos is
        /// highlighted, that is, only if endPos came from selectPiece's legal list. Otherwise no
        /// move happens. In both cases it clears the selection and highlights and recomputes check,
        /// mate and stalemate, so even a rejected click refreshes those flags.
        /// </summary>
        public void movePiece(RowCol endPos)
        {
            // Precondition: selectPiece has set lastSelected. If it is null, this line throws
            // NullReferenceException.
            int startRow = lastSelected.Row;
            int startCol = lastSelected.Col;
            int endRow = endPos.Row;
            int endCol = endPos.Col;

            Piece moving = (Piece)board[startRow, startCol];
            Space endSpace = board[endRow, endCol];

            //check if selected piece and highlighted square
            if (moving.IsSelected && endSpace.IsHighlighted)
            {
                //first update the last 6 moves for threefold rep. detection
                if (isWhitesTurn)
                {
                    // Records the destination only, newest first. For example, after white plays
                    // to (5,5) and then to (7,6), the list starts (7,6), (5,5).
                    last6WhiteMoves.Insert(0,endPos);
                    // Insert grows the list by one per move, so it reaches seven at most, and
                    // dropping index 6 keeps exactly the six newest.
                    if (last6WhiteMoves.Count == 7)
                        last6WhiteMoves.RemoveAt(6);
                }
                else
                {
                    last6BlackMoves.Insert(0, endPos);
                    if (last6BlackMoves.Count == 7)
                        last6BlackMoves.RemoveAt(6);
                }

                //update the score
                if (moving.IsWhite)
                    whiteScore += endSpace.Value;
                else
                    blackScore += endSpace.Value;

                //SPECIAL RULES:

                //pawn promotion
                if (moving is Pawn)
                {
                    //en passant
                    if(endSpace is EmptySpace)
                    {
                        // A pawn reaching an empty square may be capturing en passant. The
                        // captured pawn stands in the destination column, one row behind the
                        // destination from the mover's side: row + 1 for white, row - 1 for black.
                        // Forward pushes also pass this test, but then the square behind holds
                        // either the moving pawn itself, whose flag switchPlayers has cleared, or
                        // the empty square it jumped over.
                        if (moving.IsWhite)
                        {
                            if (board[endRow + 1, endCol] is Pawn && ((Pawn)board[endRow + 1, endCol]).IsEnPassantAble)
                            {
                                board[endRow + 1, endCol] = new EmptySpace();
                                // An en passant capture earns one point on top of the
                                // destination's value, because the captured pawn was not on the
                                // destination.
                                whiteScore++;
                            }
                        }
                        else
                        {
                            if (board[endRow - 1, endCol] is Pawn && ((Pawn)board[endRow - 1, endCol]).IsEnPassantAble)
                            {
                                board[endRow - 1, endCol] = new EmptySpace();
                                blackScore++;
                            }
                        }
                    }

                    // Promotion always produces a Queen of the mover's color, which replaces the
                    // pawn object before it is placed on the board.
                    if (moving.IsWhite)
                    {
                        if (endRow == 0)
                            moving = new Queen(true);
                    }
                    else
                    {
                        if (endRow == 7)
                            moving = new Queen(false);
                    }
                }

                //castle king and rook
                if(moving is King)
                {
                    //castle rights
                    if (moving.IsWhite)
                        wKingPos = endPos;
                    else
                        bKingPos = endPos;

                    // Castling is recognised by an unmoved king landing on column 6 or 2. From
                    // column 4, where setBoard puts each king, single steps reach only columns 3
                    // to 5, so kingMoves offers 6 or 2 only through its castling rules. The rook
                    // on column 7 or 0 is then moved beside the king and marked as moved.
                    if (!((King)moving).HasMoved)
                    {
                        ((King)moving).Move();

                        //check for castle
                        if (endCol == 6)
                        {
                            //move the rook
                            board[startRow, 5] = board[startRow, 7];
                            board[startRow, 7] = new EmptySpace();
                            ((Rook)board[startRow, 5]).Move();
                        }
                        // Queenside: the rook on column 0 goes to column 3, next to the king on
                        // column 2. The cast to Rook relies on the check kingMoves made before
                        // offering this square.
                        if (endCol == 2)
                        {
                            //move the rook
                            board[startRow, 3] = board[startRow, 0];
                            board[startRow, 0] = new EmptySpace();
                            ((Rook)board[startRow, 3]).Move();
                        }
                    }
                }

                // Marking a rook as moved removes castling on its side, because kingMoves requires
                // an unmoved rook.
                if (moving is Rook)
                {
                    //uodate castle
                    if (!((Rook)moving).HasMoved) 
                    {
                        ((Rook)moving).Move();
                    }
                }

                // Writes moving, which may be a freshly promoted Queen, before emptying the start
                // square. Next, a pawn that advanced two rows is flagged as capturable en passant
                // for the opponent's next turn, and switchPlayers hands over the turn.
                board[endRow, endCol] = moving;
                board[startRow, startCol] = new EmptySpace();

                ((Piece)board[endRow, endCol]).IsSelected = false;
                //do for en passant
                if (board[endRow, endCol] is Pawn && Math.Abs(startRow - endRow) == 2)
                    ((Pawn)board[endRow, endCol]).IsEnPassantAble = true;

                //switch players
                switchPlayers();
            }
            //deselect the selected piece
            if (board[startRow, startCol] is Piece)
                ((Piece)board[startRow, startCol]).IsSelected = false;

            // Cleared whether or not a move happened, so another selectPiece call is needed before
            // the next movePiece.
            lastSelected = null;

            // Clears every highlight, including those left by a rejected click.
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    board[i, j].IsHighlighted = false;
                }
            }

            //check if the kings are under attack
            if (isSquareAttacked(wKingPos, true))
                whiteCheck = true;
            else
                whiteCheck = false;

            // Both kings are tested after every call, using the positions movePiece keeps up to
            // date. Checkmate is decided for white first, then for black; stalemate is tested only
            // if neither side is mated. Any true result from getStalemate, including repetition or
            // a bare board, is stored in stalemate.
            if (isSquareAttacked(bKingPos, false))
                blackCheck = true;
            else
                blackCheck = false;

            //evaluate checkmate
            if (whiteCheck && checkmate(true))
                blackHasWon = true;
            else if (blackCheck && checkmate(false))
                whiteHasWon = true;
            else if (getStalemate())
                stalemate = true;
        }

        /// <summary>
        /// True when pos is on the board and is either empty or holds a piece of the other color
        /// from the one at origin. Off-board positions return false, which is one way the sliding
        /// loops in rookMoves and bishopMoves end. origin must hold a Piece, or the cast throws.
        /// </summary>
        public bool isTakeable(RowCol origin, RowCol pos)
        {
            if(pos.Col <= 7 && pos.Col >=0 && pos.Row <= 7 && pos.Row >= 0)
            {
                Space s = board[pos.Row, pos.Col];
                Piece p = (Piece)board[origin.Row, origin.Col];

                if (s is Piece && p.IsWhite == (s as Piece).IsWhite)
                    return false;
                else
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the legal destinations of the piece at space: the per-type generator produces
        /// pseudo-legal squares, and checkMoves removes those that leave the mover's king attacked.
        /// For a square with no piece it returns null rather than an empty list, so callers such as
        /// selectPiece and checkmate only call it on pieces.
        /// </summary>
        public List<RowCol> possibleMoves(RowCol space)
        {

            if (!(getSpace(space) is Piece))
                return null;
            Piece selected = (Piece)getSpace(space);

            List<RowCol> possible;
            // Dispatches on the piece's Type property rather than on its runtime class.
            switch (selected.Type)
            {
                case TypeOfSpace.Pawn:
                    possible = pawnMoves(space);
                    break;
                case TypeOfSpace.Rook:
                    possible = rookMoves(space);
                    break;
                case TypeOfSpace.Bishop:
                    possible = bishopMoves(space);
                    break;
                case TypeOfSpace.Knight:
                    possible = knightMoves(space);
                    break;
                case TypeOfSpace.Queen:
                    possible = queenMoves(space);
                    break;
                case TypeOfSpace.King:
                    possible = kingMoves(space);
                    break;
                default:
                    possible = null;
                    break;
            }

            // The filter reads whiteCheck, blackCheck and isWhitesTurn, so the result depends on
            // those being current.
            possible = checkMoves(possible, space);

            return possible;
        }

        //takes an input the position of a given pawn and returns the spaces that it could move to
        public List<RowCol> pawnMoves(RowCol pawnPos)
        {
            // Produces forward pushes, diagonal captures and en passant squares. It does not check
            // whether the move exposes the king; checkMoves handles that.
            int row = pawnPos.Row;
            int col = pawnPos.Col;
            Pawn pawn = (Pawn)board[row, col];
            List<RowCol> possible = new List<RowCol>();

            //white move logic
            if (pawn.IsWhite)
            {
                //1 forward
                if ((row-1) >= 0)
                    if(board[row-1, col] is EmptySpace)
                      possible.Add(new RowCol(row - 1, col));
                //2 forward
                if (pawnPos.Row == 6)
                {
                    // A double step is offered only from the starting row, 6 for white, and only
                    // when both the passed square and the landing square are empty.
                    if (board[row - 2, col] is EmptySpace && board[row-1, col] is EmptySpace)
                        possible.Add(new RowCol(row - 2, col));
                }
                //diagonal move and attack
                if ((col - 1) >= 0 && (row - 1) >= 0)
                    if (board[row - 1, col - 1] is Piece && !((board[row - 1, col - 1] as Piece).IsWhite))
                        possible.Add(new RowCol(row - 1, col - 1));
                // A capture needs an opposing piece on the diagonal. An empty diagonal is a pawn
                // move only through the en passant rule below.
                if ((col + 1) <= 7 && (row - 1) >= 0)
                    if (board[row - 1, col + 1] is Piece && !((board[row - 1, col + 1] as Piece).IsWhite))
                        possible.Add(new RowCol(row - 1, col + 1));

                //en passant
                if((col - 1) >= 0)
                    if (board[row, col - 1] is Pawn && (board[row, col - 1] as Pawn).IsEnPassantAble)
                        possible.Add(new RowCol(row - 1, col - 1));
                // An adjacent pawn flagged IsEnPassantAble allows a diagonal move to the square
                // behind it. Its color is not tested here: switchPlayers clears the flags of the
                // side about to move, so any flagged pawn seen on the mover's turn belongs to the
                // opponent.
                if ((col + 1) <= 7)
                    if (board[row, col + 1] is Pawn && (board[row, col + 1] as Pawn).IsEnPassantAble)
                        possible.Add(new RowCol(row - 1, col + 1));
            }
            //black move logic
            else
            {
                //1 forward
                if ((row + 1) <= 7)
                    if(board[row+1, col] is EmptySpace)
                        possible.Add(new RowCol(row + 1, col));
                //2 forward
                if (pawnPos.Row == 1)
                {
                    // Black mirror: a double step only from row 1, with rows 2 and 3 both empty in
                    // that column.
                    if (board[row + 2, col] is EmptySpace && board[row + 1, col] is EmptySpace)
                        possible.Add(new RowCol(row + 2, col));
                }
                //diagonal move and attack
                if ((col - 1) >= 0 && (row + 1) <= 7)
                    if (board[row + 1, col - 1] is Piece && (board[row + 1, col - 1] as Piece).IsWhite)
                        possible.Add(new RowCol(row + 1, col - 1));
                if ((col + 1) <= 7 && (row + 1) <= 7)
                    if (board[row + 1, col + 1] is Piece && (board[row + 1, col + 1] as Piece).IsWhite)
                        possible.Add(new RowCol(row + 1, col + 1));

                //en passant
                if ((col - 1) >= 0)
                    if (board[row, col - 1] is Pawn && (board[row, col - 1] as Pawn).IsEnPassantAble)
                        possible.Add(new RowCol(row + 1, col - 1));
                if ((col + 1) <= 7)
                    if (board[row, col + 1] is Pawn && (board[row, col + 1] as Pawn).IsEnPassantAble)
                        possible.Add(new RowCol(row + 1, col + 1));
            }
            return possible;
        }

        //takes a position on the board and generates all possible positions that the rook could move to
        public List<RowCol> rookMoves(RowCol rookPos)
        {
            // Walks each of the four straight lines outward, adding every empty square and
            // stopping after the first piece. An opposing piece is added as a capture; an own
            // piece makes isTakeable fail, so it ends the loop without being added.
            int row = rookPos.Row;
            int col = rookPos.Col;
            List<RowCol> possible = new List<RowCol>();

            //up
            for(int i = row-1; isTakeable(rookPos, new RowCol(i, col)); i--)
            {
                possible.Add(new RowCol(i, col));
                if (board[i,col] is Piece)
                {
                    // Setting i to 10 ends the loop: after the step i is 9 or 11, which is off the
                    // board, so isTakeable returns false.
                    i = 10;
                }
            }

            //down
            for (int i = row + 1; isTakeable(rookPos, new RowCol(i, col)); i++)
            {
                possible.Add(new RowCol(i, col));
                if (board[i, col] is Piece)
                {
                    i = 10;
                }
            }

            //left
            for (int i = col -1; isTakeable(rookPos, new RowCol(row, i)); i--)
            {
                possible.Add(new RowCol(row, i));
                if (board[row, i] is Piece)
                {
                    i = 10;
                }
            }

            //right
            for (int i = col + 1; isTakeable(rookPos, new RowCol(row, i)); i++)
            {
                possible.Add(new RowCol(row, i));
                if (board[row, i] is Piece)
                {
                    i = 10;
                }
            }

            return possible;
        }

        //takes a position of a bishop on the board and generates all possible positions that it could move to
        public List<RowCol> bishopMoves(RowCol bishopPos)
        {
            // Same walk as rookMoves, along the four diagonals, with i as the distance from the
            // bishop. For a bishop on (7,2) with empty squares, the up-left line yields (6,1) and
            // (5,0), and then (4,-1) is off the board.
            int row = bishopPos.Row;
            int col = bishopPos.Col;
            List<RowCol> possible = new List<RowCol>();

            //up and left
            for (int i = 1; isTakeable(bishopPos, new RowCol(row - i, col - i)); i++)
            {
                possible.Add(new RowCol(row - i, col - i));
                if (board[row - i, col - i] is Piece)
                {
                    // i = 10 makes the next distance 11, which is off the board in every
                    // direction.
                    i = 10;
                }
            }

            //down and left
            for (int i = 1; isTakeable(bishopPos, new RowCol(row + i, col - i)); i++)
            {
                possible.Add(new RowCol(row + i, col - i));
                if (board[row + i, col -i] is Piece)
                {
                    i = 10;
                }
            }

            //up and right
            for (int i = 1; isTakeable(bishopPos, new RowCol(row - i, col +i)); i++)
            {
                possible.Add(new RowCol(row - i, col + i));
                if (board[row - i, col + i] is Piece)
                    i = 10;
            }

            //down and right
            for (int i = 1; isTakeable(bishopPos, new RowCol(row + i, col + i)); i++)
            {
                possible.Add(new RowCol(row + i, col + i));
                if (board[row + i, col + i] is Piece)
                    i = 10;
            }

            return possible;
        }

        //takes a position of a knight on the board and generates all possible positions that it could move to
        public List<RowCol> knightMoves(RowCol knightPos)
        {
            // Tests the eight L-shaped offsets. isTakeable discards any that leave the board or
            // land on an own piece; squares in between are never examined.
            int row = knightPos.Row;
            int col = knightPos.Col;
            List<RowCol> possible = new List<RowCol>();

            
            if(isTakeable(knightPos, new RowCol(row - 2, col - 1)))
                possible.Add(new RowCol(row - 2, col - 1));
            if (isTakeable(knightPos, new RowCol(row - 1, col - 2)))
                possible.Add(new RowCol(row - 1, col - 2));
            if (isTakeable(knightPos, new RowCol(row - 1, col + 2)))
                possible.Add(new RowCol(row - 1, col + 2));
            if (isTakeable(knightPos, new RowCol(row + 1, col - 2)))
                possible.Add(new RowCol(row + 1, col - 2));
            if (isTakeable(knightPos, new RowCol(row + 1, col + 2)))
                possible.Add(new RowCol(row + 1, col + 2));
            if (isTakeable(knightPos, new RowCol(row + 2, col - 1)))
                possible.Add(new RowCol(row + 2, col - 1));
            if (isTakeable(knightPos, new RowCol(row + 2, col + 1)))
                possible.Add(new RowCol(row + 2, col + 1));
            if (isTakeable(knightPos, new RowCol(row - 2, col + 1)))
                possible.Add(new RowCol(row - 2, col + 1));

            return possible;
        }

        //takes a position of a queen on the board and generates all possible positions that it could move to
        public List<RowCol> queenMoves(RowCol queenPos)
        {
            // Union of the bishop and rook lists. The two sets of directions do not overlap, so no
            // square is added twice.
            List<RowCol> possible = bishopMoves(queenPos);

            foreach (RowCol add in rookMoves(queenPos))
                possible.Add(add);
            return possible;
        }

        //takes a position of a king on the board and generates all possible positions that it could move to
        public List<RowCol> kingMoves(RowCol kingPos)
        {
            // Keeps each of the eight neighbouring squares that is on the board, not occupied by
            // an own piece, and not attacked by the other color; castling squares are added after.
            // These attack tests run with the king still standing on its own square.
            int row = kingPos.Row;
            int col = kingPos.Col;
            // The king's color, passed to isSquareAttacked so that only the opposing side's
            // attacks count.
            bool white = (board[row, col] as Piece).IsWhite;
            List<RowCol> possible = new List<RowCol>();

            //could take left down to right
            if (isTakeable(kingPos, new RowCol(row - 1, col - 1)) && !isSquareAttacked(new RowCol(row-1, col-1), white))
                possible.Add(new RowCol(row - 1, col - 1));
            if (isTakeable(kingPos, new RowCol(row, col - 1)) && !isSquareAttacked(new RowCol(row, col-1), white))
                possible.Add(new RowCol(row, col - 1));
            if (isTakeable(kingPos, new RowCol(row + 1, col -1)) && !isSquareAttacked(new RowCol(row + 1, col - 1), white))
                possible.Add(new RowCol(row + 1, col - 1));
            if (isTakeable(kingPos, new RowCol(row + 1, col)) && !isSquareAttacked(new RowCol(row + 1, col), white))
                possible.Add(new RowCol(row + 1, col));
            if (isTakeable(kingPos, new RowCol(row + 1, col + 1)) && !isSquareAttacked(new RowCol(row + 1, col + 1), white))
                possible.Add(new RowCol(row + 1, col + 1));
            if (isTakeable(kingPos, new RowCol(row, col + 1)) && !isSquareAttacked(new RowCol(row, col + 1), white))
                possible.Add(new RowCol(row, col + 1));
            if (isTakeable(kingPos, new RowCol(row - 1, col + 1)) && !isSquareAttacked(new RowCol(row - 1, col + 1), white))
                possible.Add(new RowCol(row - 1, col + 1));
            if (isTakeable(kingPos, new RowCol(row - 1, col)) && !isSquareAttacked(new RowCol(row - 1, col), white))
                possible.Add(new RowCol(row - 1, col));

            //castling
            if (!((King)board[row, col]).HasMoved && !isSquareAttacked(kingPos, white))
            {
                //right side
                if(board[row, col+1] is EmptySpace && board[row, col + 2] is EmptySpace) 
                {
                    // Kingside castling needs the king unmoved and not in check, columns col+1 and
                    // col+2 empty and not attacked, and an unmoved Rook on col+3. The offered
                    // destination is col+2, which movePiece recognises as column 6.
                    if (!(isSquareAttacked(new RowCol(row, col+1), white)) && !isSquareAttacked(new RowCol(row, col + 2), white))
                    {
                        // For a king that has not moved, col is 4, so col + 3 is column 7 and col
                        // - 4 below is column 0.
                        if (board[row, col + 3] is Rook && !((Rook)board[row, col + 3]).HasMoved)
                        {
                            possible.Add(new RowCol(row, col + 2));
                        }
                    }
                }

                //left side
                if (board[row, col -1] is EmptySpace && board[row, col - 2] is EmptySpace && board[row, col - 3] is EmptySpace)
                {
                    // Queenside needs three empty squares between king and rook, but only the two
                    // the king crosses or lands on must be free of attack.
                    if (!(isSquareAttacked(new RowCol(row, col - 1), white)) && !isSquareAttacked(new RowCol(row, col - 2), white))
                    {
                        // An unmoved Rook on col - 4 is required. The king's destination, col - 2,
                        // is column 2, which movePiece uses to move this rook to column 3.
                        if (board[row, col - 4] is Rook && !((Rook)board[row, col - 4]).HasMoved)
                        {
                            possible.Add(new RowCol(row, col - 2));
                        }
                    }
                }
            }


            return possible;
        }

        //checks if a square is attacked
        public bool isSquareAttacked(RowCol pos, bool isWhite)
        {
            // Answers whether any piece of the color opposite to isWhite attacks pos, so isWhite
            // names the side that would be hurt. It checks, in order, pawns on the two diagonals
            // ahead of that side, the four diagonal rays for a Bishop or Queen, the four straight
            // rays for a Rook or Queen, the eight knight squares, and the eight neighbouring
            // squares for a King. Each ray stops at the first piece found: an own piece blocks,
            // and an opposing piece attacks only if it moves along that ray. A piece standing on
            // pos itself is ignored.
            int row = pos.Row;
            int col = pos.Col;

            //get possible pawn takes
            if (isWhite)
            {
                //up left
                if (row - 1 >= 0 && col - 1 >= 0 && board[row - 1, col - 1] is Pawn && (!((Pawn)board[row - 1, col - 1]).IsWhite))
                    return true;

                //up right
                if (row - 1 >= 0 && col + 1 <= 7 && board[row - 1, col + 1] is Pawn && (!((Pawn)board[row - 1, col + 1]).IsWhite))
                    return true;
            }
            else
            {
                //down left
                if (row + 1 <= 7 && col - 1 >= 0 && board[row + 1, col - 1] is Pawn && ((Pawn)board[row + 1, col - 1]).IsWhite)
                    return true;

                //down right
                if (row + 1 <= 7 && col + 1 <= 7 && board[row + 1, col + 1] is Pawn && ((Pawn)board[row + 1, col + 1]).IsWhite)
                    return true;
            }
            //go diagonally until a piece is found
            for (int i = 1; row - i >= 0 && col - i >= 0; i++)
            {
                // Scans up-left from distance 1. Setting i = 10 below makes row - 11 negative and
                // ends the loop.
                if (board[row - i, col - i] is Piece)
                {
                    // An own piece shields pos, and an opposing piece other than a Bishop or Queen
                    // also blocks this diagonal.
                    if (((Piece)board[row - i, col - i]).IsWhite == isWhite)
                        i = 10;
                    else if ((board[row - i, col - i] is Bishop) || (board[row - i, col - i] is Queen)) //could attack with bishop or queen
                        return true;
                    else
                        i = 10;
                }
            }

            // The other three diagonals repeat the same test with the signs changed.
            for (int i = 1; row + i <= 7 && col - i >= 0; i++)
            {
                if (board[row + i, col - i] is Piece)
                {
                    if (((Piece)board[row + i, col - i]).IsWhite == isWhite)
                        i = 10;
                    else if ((board[row + i, col - i] is Bishop) || (board[row + i, col - i] is Queen)) //could attack with bishop or queen
                        return true;
                    else
                        i = 10;
                }
            }

            for (int i = 1; row - i >= 0 && col + i <= 7; i++)
            {
                if (board[row - i, col + i] is Piece)
                {
                    if (((Piece)board[row - i, col + i]).IsWhite == isWhite)
                        i = 10;
                    else if ((board[row - i, col + i] is Bishop) || (board[row - i, col + i] is Queen)) //could attack with bishop or queen
                        return true;
                    else
                        i = 10;
                }
            }

            for (int i = 1; row + i <= 7 && col + i <= 7; i++)
            {
                if (board[row + i, col + i] is Piece)
                {
                    if (((Piece)board[row + i, col + i]).IsWhite == isWhite)
                        i = 10;
                    else if ((board[row + i, col + i] is Bishop) || (board[row + i, col + i] is Queen)) //could attack with bishop or queen
                        return true;
                    else
                        i = 10;
                }
            }

            //go up and down until a piece is found
            for (int i = row - 1; i >= 0; i--)
            {
                // On straight rays the first piece met decides, and only an opposing Rook or Queen
                // attacks along them.
                if (board[i, col] is Piece)
                {
                    // -10 is used because this loop counts down; after the decrement i is -11 and
                    // fails i >= 0.
                    if (((Piece)board[i, col]).IsWhite == isWhite)
                        i = -10; //go out of looping
                    else if ((board[i, col] is Rook) || (board[i, col] is Queen)) //could be attacked by a rook or queen
                        return true;
                    else
                        i = -10;
                }
            }

            // Counting up, 10 becomes 11 after the increment and fails i <= 7.
            for (int i = row + 1; i <= 7; i++)
            {
                if (board[i, col] is Piece)
                {
                    if (((Piece)board[i, col]).IsWhite == isWhite)
                        i = 10;
                    else if ((board[i, col] is Rook) || (board[i, col] is Queen))
                        return true;
                    else
                        i = 10;
                }
            }

            //go left and right until a piece is found
            for (int i = col - 1; i >= 0; i--)
            {
                if (board[row, i] is Piece)
                {
                    if (((Piece)board[row, i]).IsWhite == isWhite)
                        i = -10; //go out of looping
                    else if ((board[row, i] is Rook) || (board[row, i] is Queen))
                        return true;
                    else
                        i = -10;
                }
            }

            for (int i = col + 1; i <= 7; i++)
            {
                if (board[row, i] is Piece)
                {
                    if (((Piece)board[row, i]).IsWhite == isWhite)
                        i = 10;
                    else if ((board[row, i] is Rook) || (board[row, i] is Queen))
                        return true;
                    else
                        i = 10;
                }
            }

            //knights

                //up left and right
            if (row - 2 >= 0 && col - 1 >= 0 && board[row-2, col-1] is Knight && ((Knight)board[row-2, col-1]).IsWhite != isWhite) // can move up and left
                return true;
            else if (row - 2 >= 0 && col + 1 <= 7 && board[row - 2, col + 1] is Knight && ((Knight)board[row - 2, col + 1]).IsWhite != isWhite) //could move up and right
                return true;
            else if (row - 1 >= 0 && col - 2 >= 0 && board[row - 1, col - 2] is Knight && ((Knight)board[row - 1, col - 2]).IsWhite != isWhite)
                return true;
            else if (row - 1 >= 0 && col + 2 <= 7 && board[row - 1, col + 2] is Knight && ((Knight)board[row - 1, col + 2]).IsWhite != isWhite)
                return true;
            else if (row + 1 <= 7 && col - 2 >= 0 && board[row + 1, col - 2] is Knight && ((Knight)board[row + 1, col - 2]).IsWhite != isWhite)
                return true;
            else if (row + 1 <= 7 && col + 2 <= 7 && board[row + 1, col + 2] is Knight && ((Knight)board[row + 1, col + 2]).IsWhite != isWhite)
                return true;
            else if (row + 2 <= 7 && col - 1 >= 0 && board[row + 2, col - 1] is Knight && ((Knight)board[row + 2, col - 1]).IsWhite != isWhite)
                return true;
            else if (row + 2 <= 7 && col + 1 <= 7 && board[row + 2, col + 1] is Knight && ((Knight)board[row + 2, col + 1]).IsWhite != isWhite)
                return true;
            //CHECK KING
            else if (row - 1 >= 0 && col - 1 >= 0 && board[row-1, col-1] is King && ((King)board[row-1, col-1]).IsWhite != isWhite)
                return true;
            else if (row - 1 >= 0 && board[row - 1, col] is King && ((King)board[row - 1, col]).IsWhite != isWhite)
                return true;
            else if (row - 1 >= 0 && col + 1 <= 7 && board[row - 1, col + 1] is King && ((King)board[row - 1, col + 1]).IsWhite != isWhite)
                return true;
            else if (col + 1 <= 7 && board[row, col + 1] is King && ((King)board[row, col + 1]).IsWhite != isWhite)
                return true;
            else if (row + 1 <= 7 && col + 1 <= 7 && board[row + 1, col + 1] is King && ((King)board[row + 1, col + 1]).IsWhite != isWhite)
                return true;
            else if (row + 1 <= 7 && board[row + 1, col] is King && ((King)board[row + 1, col]).IsWhite != isWhite)
                return true;
            else if (row + 1 <= 7 && col - 1 >= 0 && board[row + 1, col - 1] is King && ((King)board[row + 1, col - 1]).IsWhite != isWhite)
                return true;
            else if (col - 1 >= 0 && board[row, col - 1] is King && ((King)board[row, col - 1]).IsWhite != isWhite)
                return true;

            // Reached only when no pawn, slider, knight or king attack was found.
            return false;
        }

        //checks a set of moves and sees if they pass the check test
        public List<RowCol> checkMoves(List<RowCol> input, RowCol startPos)
        {
            // Removes from input every destination that would leave the mover's king attacked. It
            // edits the grid, asks isSquareAttacked, and puts every Space back before returning.
            // There are three cases: a king moving while a check flag is set, any piece when the
            // side to move is in check, and a piece whose removal uncovers an attack on its own
            // king.
            List<RowCol> output = new List<RowCol>();
            Space original, replaced;

            //if the kings are under attack, check for other pieces that can capture
            if ((whiteCheck || blackCheck) && getSpace(startPos) is King)
            {
                //set the king to an empty space if it moves
                original = getSpace(startPos); //first put the king in if the space this way
                // Emptying the king's square lets sliding attacks pass through it. For example,
                // with a black Rook on (7,0) checking a white King on (7,4) along an empty row,
                // the step to (7,5) looks safe while the king still blocks the row, but it is
                // rejected once (7,4) is empty.
                setSpace(startPos, new EmptySpace());
                foreach (RowCol space in input)
                {
                    // The side is chosen from whiteCheck: white's king squares are tested whenever
                    // white is in check, otherwise black's.
                    if (whiteCheck)
                    {
                        if (!isSquareAttacked(space, true))
                        {
                            output.Add(space);
                        }
                    }
                    else
                    {
                        if (!isSquareAttacked(space, false))
                        {
                            output.Add(space);
                        }
                    }
                }
                // The king goes back before returning, so the grid is the same as on entry.
                setSpace(startPos, original); //put the king back
            }
            //not checked or piece is not a king, see if check matters
            else
            {
                original = getSpace(startPos);
                // The moving piece is lifted off its square for every test below, so a piece that
                // was blocking an attack on its own king no longer blocks it.
                setSpace(startPos, new EmptySpace());

                // The side to move is in check. Each destination is occupied by a new Pawn of the
                // mover's color, which blocks lines through that square and removes any piece
                // captured there. For example, with a black Knight on (5,3) checking a white King
                // on (7,4), a white move to (5,3) takes the knight off the grid for the test and
                // is kept, while any move elsewhere is dropped.
                if (whiteCheck && isWhitesTurn)
                {
                    foreach (RowCol space in input)
                    {
                        replaced = getSpace(space);
                        setSpace(space, new Pawn(true));

                        if (!isSquareAttacked(wKingPos, true))
                        {
                            output.Add(space);
                        }

                        // Whatever stood on the destination is restored after each test.
                        setSpace(space, replaced);
                    }
                }
                else if (blackCheck && !isWhitesTurn)
                {
                    foreach (RowCol space in input)
                    {
                        replaced = getSpace(space);
                        setSpace(space, new Pawn(false));

                        if (!isSquareAttacked(bKingPos, false))
                        {
                            output.Add(space);
                        }

                        setSpace(space, replaced);
                    }
                }
                else
                {
                    // Not in check, but lifting the piece exposes the king, so the piece is
                    // pinned. Each destination is tested with the piece itself placed there.
                    // Example: a white King on (7,4), a white Rook on (6,4) and a black Rook on
                    // (0,4) with nothing between them. The move to (5,4) keeps the column blocked
                    // and is kept, while a move to (6,0) is dropped.
                    if (isWhitesTurn && isSquareAttacked(wKingPos, true))
                    {
                        foreach (RowCol space in input)
                        {
                            replaced = getSpace(space);
                            setSpace(space, original);

                            if (!isSquareAttacked(wKingPos, true))
                            {
                                output.Add(space);
                            }

                            setSpace(space,replaced);
                        }
                    }
                    else if (!isWhitesTurn && isSquareAttacked(bKingPos, false))
                    {
                        foreach (RowCol space in input)
                        {
                            replaced = getSpace(space);
                            setSpace(space, original);

                            if (!isSquareAttacked(bKingPos, false))
                            {
                                output.Add(space);
                            }

                            setSpace(space, replaced);
                        }
                    }
                    else
                        output = input;
                }
                // Restores the lifted piece on its starting square before returning.
                setSpace(startPos, original);
            }
            // When neither check nor a pin applied, output is the same List object that was passed
            // in, not a copy.
            return output;
        }

        //switches turns
        public void switchPlayers()
        {
            // Flips the turn, then clears IsEnPassantAble on every pawn of the side now to move. A
            // flag that movePiece sets on a double-stepping pawn therefore survives exactly one
            // opposing turn: white double-steps, black may capture en passant, and the flag is
            // cleared when white's turn comes round again.
            isWhitesTurn = !isWhitesTurn;

            for(int i = 0; i < 8; i++)
            {
                for(int j = 0; j < 8; j++)
                {
                    if (board[i, j] is Pawn && ((Pawn)board[i, j]).IsWhite == isWhitesTurn)
                        ((Pawn)board[i, j]).IsEnPassantAble = false;
                }
            }
        }

        /// <summary>
        /// True only when the given color has no piece with any legal move and its check flag is
        /// set; having no legal moves without being in check is left to getStalemate. The scan
        /// returns at the first piece that has a move.
        /// </summary>
        public bool checkmate(bool isWhite)
        {
            //first check and see if any moves are possible
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    // Uses the same legal-move filter as selectPiece, so having no moves here
                    // means having no square a player could click.
                    if (board[i, j] is Piece && ((Piece)board[i, j]).IsWhite == isWhite && possibleMoves(new RowCol(i, j)).Count > 0)
                    {
                        return false;
                    }
                }
            }
            //return if the king under attack for that color
            if ((isWhite && whiteCheck) || (!isWhite && blackCheck))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for any drawn ending and records which kind it is: threefold for
        /// repetition, draw for a bare board, or no flag of its own when the side to move simply
        /// has no legal move. It returns false whenever either side is in check, and true at once
        /// if stalemate is already set.
        /// </summary>
        public bool getStalemate()
        {
            // Once stalemate is set it stays set; nothing in this class clears it.
            if (stalemate) return true;

            if (!whiteCheck && !blackCheck)
            {
                bool isStale = true;

                //loop through all the moves of the turn and see if they are possible, if one of them is, it is not stalemate
                int numPieces = 0;
                // One pass both looks for a legal move of the side to move and counts all pieces
                // of both colors, so the loop never stops early.
                for(int i = 0; i < 8; i++)
                {
                    for(int j = 0; j < 8; j++)
                    {
                        if(board[i,j] is Piece && ((Piece)board[i,j]).IsWhite == isWhitesTurn && possibleMoves(new RowCol(i,j)).Count > 0)
                        {
                            isStale = false;
                        }

                        if (board[i, j] is Piece)
                            numPieces++;
                    }

                }
                // Repetition needs six recorded moves per side, and each side's destinations must
                // alternate between two squares: indexes 0, 2 and 4 equal, and 1, 3 and 5 equal.
                // For example, a white list of (7,6), (5,5), (7,6), (5,5), (7,6), (5,5), with
                // black's alternating the same way, sets threefold. Only destinations are
                // compared, not whole positions.
                if(last6WhiteMoves.Count == 6 && last6BlackMoves.Count == 6)
                {
                    if(last6WhiteMoves[0].equals(last6WhiteMoves[2]) && last6WhiteMoves[0].equals(last6WhiteMoves[4]))
                    {
                        if(last6WhiteMoves[1].equals(last6WhiteMoves[3]) && last6WhiteMoves[1].equals(last6WhiteMoves[5]))
                        {
                            if(last6BlackMoves[0].equals(last6BlackMoves[2]) && last6BlackMoves[0].equals(last6BlackMoves[4]))
                            {
                                if(last6BlackMoves[1].equals(last6BlackMoves[3]) && last6BlackMoves[1].equals(last6BlackMoves[5]))
                                {
                                    threefold = true;
                                    return true;
                                }
                            }
                        }
                    }
                }
                // Two or fewer pieces on the grid, counting both colors, is a draw. This is tested
                // after repetition and before the no-move case.
                if(numPieces <= 2)
                {
                    draw = true;
                    return true;
                }
                // isStale stays true only if no piece of the side to move has a legal move.
                return isStale;
            }
            return false;
        }

        //checks how many pieces attack a space
        public int timesAttacked(RowCol space)
        {
            // Counts the pieces of the side to move whose legal moves include space, comparing
            // squares with RowCol.equals. Every kind of move counts, including pawn pushes, not
            // only captures.
            int value = 0;
            List<RowCol> p;
            for(int i = 0; i < 8; i++)
            {
                for(int j = 0; j < 8; j++)
                {
                    //found a piece of the current color
                    if(board[i,j] is Piece && ((Piece)board[i,j]).IsWhite == isWhitesTurn)
                    {
                        p = possibleMoves(new RowCol(i, j));
                        foreach(RowCol v in p)
                        {
                            if (v.equals(space))
                            {
                                value++;
                            }
                        }
                    }
                }
            }

            return value;
        }

        //checks how many pieces defend a space
        public int timesDefended(RowCol space, RowCol attacker)
        {
            // Counts the pieces able to move onto space after the attacking piece is gone. It
            // lifts the piece at attacker, puts a Pawn of the side to move on space, and asks
            // every piece on the grid for its legal moves. isTakeable and the pawn capture test
            // reject a square holding the mover's own color, so the count mainly reflects the
            // other side's pieces. A King on space adds one more.
            int value = 0;
            List<RowCol> p;
            
            //take the attacker out and see how many pieces of that color can attack that space
            Space savedAttacker = getSpace(attacker);
            // The attacker is lifted first, so a defender whose line ran through the attacker's
            // square can now reach space.
            setSpace(attacker, new EmptySpace());

            // The target is saved before being covered, so a King standing there can still be
            // detected below and the original object can be put back.
            Space savedTarget = getSpace(space);
            //put a pawn of the supporting color there to check defense
            setSpace(space, new Pawn(isWhitesTurn));

            for (int i=0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    if (board[i, j] is Piece)
                    {
                        p = possibleMoves(new RowCol(i, j));
                        foreach (RowCol v in p)
                        {
                            if (v.equals(space))
                            {
                                value++;
                            }
                        }
                    }
                }
            }

            //if it is a king of a certain color, this adds the defense
            if (savedTarget is King)
                value++;

            // The target is restored before the attacker, and both saved objects go back, leaving
            // the grid as it was.
            setSpace(space, savedTarget);
            setSpace(attacker, savedAttacker);
            return value;
        }

        //tests if a space with a certain attacker should be taken or not
        public bool shouldTake(RowCol piece, RowCol attack)
        {
            // Advises taking when the side to move has more pieces reaching attack than the
            // opponent has able to recapture. For example, 2 attackers against 1 defender gives
            // true, and 1 against 1 gives false. The piece at piece is itself counted by
            // timesAttacked when it belongs to the side to move and one of its legal moves is
            // attack.
            int attackers = timesAttacked(attack);
            int defenders = timesDefended(attack, piece);

            if(attackers > defenders)
            {
                return true;
            }
            return false;
        }

        public bool gameOver()
        {
            // Threefold and two-piece draws also end the game here, because movePiece copies any
            // true getStalemate result into stalemate.
            if (whiteHasWon || blackHasWon || stalemate)
                return true;
            return false;
        }

        public string getTurn()
        {
            if (isWhitesTurn)
                return "White";
            else
                return "Black";
        }
    }
}
