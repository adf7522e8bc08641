using System;
using System.Collections.Generic;
using System.Linq;

namespace Chess
{
    public class AIController
    {
        // AI Controller
        Board board;
        bool isWhite;

        public int Level { get; set; }
        public bool IsOn { get; set; }

        public AIController(int level, bool isOn, bool isWhite, Board board)
        {
            Level = level;
            IsOn = isOn;
            this.isWhite = isWhite;
            this.board = board;
        }

        /// <summary>
        /// Any Level outside 1 to 3 makes no move.
        /// </summary>
        public void move()
        {
            // Make moves based on the difficulty level of the AI
            if (Level == 1)
                LevelOneMove();
            else if (Level == 2)
                LevelTwoMove();
            else if (Level == 3)
                LevelThreeMove();
        }

        public void LevelOneMove()
        {
            // Selects a random piece out of the white pieces
            RowCol rowCol;
            List<RowCol> pieceRowCols = new List<RowCol>();
            List<RowCol> possibleMoves;
            // A new Random on every call is seeded from the clock, so calls made in quick
            // succession can repeat the same choices.
            Random random = new Random();


            // Search 8x8 square and store the white pieces
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    rowCol = new RowCol(i, j);
                    // Keeps only own-colour pieces that have a legal move. This guarantees the
                    // random pick always has a move to choose from.
                    if (
                            (board.getSpace(rowCol) is Piece) && 
                            ((Piece)(board.getSpace(rowCol))).IsWhite == isWhite && 
                            board.possibleMoves(rowCol).Count > 0
                       )
                        // add piece if its either white or black (depending on which is AI)
                        pieceRowCols.Add(rowCol);
                }
            }

            if (pieceRowCols.Count > 0)
            {
                // Select random white piece
                rowCol = pieceRowCols.ElementAt((int)(random.NextDouble() * pieceRowCols.Count));
                board.selectPiece(rowCol);
                possibleMoves = board.possibleMoves(rowCol);

                // possibleMoves is not empty here, since the scan kept only pieces with at least
                // one move.
                RowCol move = possibleMoves.ElementAt((int)(random.NextDouble() * possibleMoves.Count));

                // The move is made only if selectPiece actually registered this square as the
                // selection.
                if (board.lastSelected == rowCol)
                    board.movePiece(move);
            }


        }

        public void LevelTwoMove()
        {
            // find a move with the highest value takeable piece 
            List<RowCol> pieceRowCols = new List<RowCol>();

            List<RowCol> possibleMoves;

            RowCol rowCol;

            RowCol bestRC = null;
            RowCol bestTake = null;
            int highestValue = 0;

            // Search 8x8 square and store the white pieces
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    rowCol = new RowCol(i, j);
                    if (
                            (board.getSpace(rowCol) is Piece) &&
                            ((Piece)(board.getSpace(rowCol))).IsWhite == isWhite &&
                            board.possibleMoves(rowCol).Count > 0
                       )
                        // add piece if its either white or black (depending on which is AI)
                        pieceRowCols.Add(rowCol);
                }
            }

            if (pieceRowCols.Count > 0)
            {
                foreach (RowCol r in pieceRowCols)
                {
                    possibleMoves = board.possibleMoves(r);

                    foreach (RowCol m in possibleMoves)
                    {
                        // The strict > with highestValue starting at 0 means moves onto squares of
                        // value 0 are never picked. If no capture exists, bestRC stays null and
                        // the move falls back to a random one.
                        if (board.getSpace(m).Value > highestValue)
                        {
                            highestValue = board.getSpace(m).Value;
                            bestTake = m;
                            bestRC = r;
                        }
                    }
                }
                // Nothing worth taking was found, so the move is random.
                if (bestRC == null)
                    LevelOneMove();
                else
                {
                    board.selectPiece(bestRC);
                    board.movePiece(bestTake);
                }
            }
        }

        public void LevelThreeMove()
        {
            // determine if its safe to take a piece, if not then see if the other piece can be moved
            List<RowCol> pieceRowCols = new List<RowCol>();

            List<RowCol> rowColsUnsafe = new List<RowCol>();

            List<RowCol> possibleMoves;
            List<RowCol> followUpMoves;

            RowCol rowCol;

            RowCol bestRC = null;
            RowCol bestTake = null;
            Space savedTarget;

            int highestValue = 0;
            bool safetyNeutral = false;

            // Search 8x8 square and store the white pieces
            for (int i = 0; i < 8; i++)
            {
                for (int j = 0; j < 8; j++)
                {
                    rowCol = new RowCol(i, j);
                    if (
                            (board.getSpace(rowCol) is Piece) &&
                            ((Piece)(board.getSpace(rowCol))).IsWhite == isWhite &&
                            board.possibleMoves(rowCol).Count > 0
                       )
                    {
                        // add piece if its either white or black (depending on which is AI)
                        pieceRowCols.Add(rowCol);
                        // Kings are left out of the escape list; only other attacked pieces are
                        // offered a retreat.
                        if (board.isSquareAttacked(rowCol, isWhite) && !(board.getSpace(rowCol) is King))
                            rowColsUnsafe.Add(rowCol);
                    }
                }
            }

            if (pieceRowCols.Count > 0)
            {
                foreach (RowCol r in pieceRowCols)
                {
                    possibleMoves = board.possibleMoves(r);

                    foreach (RowCol m in possibleMoves)
                    {
                        // Scores a capture only onto an occupied square (Value > 0) and only if
                        // the target is worth at least the attacker or shouldTake approves it. The
                        // >= lets a later equal-value capture replace an earlier one, so the last
                        // one scanned wins ties.
                        if (board.getSpace(m).Value >= highestValue &&
                            board.getSpace(m).Value > 0 &&
                            (board.getSpace(m).Value >= board.getSpace(r).Value || board.shouldTake(r, m))
                            )
                        {
                            // is a safe take
                            highestValue = board.getSpace(m).Value;
                            safetyNeutral = true;
                            bestTake = m;
                            bestRC = r;
                        }
                        // Looks one move ahead: the board is changed in place for the trial and
                        // must be restored before the loop continues. Otherwise later
                        // possibleMoves and getSpace calls would read the altered board.
                        if (!(board.getSpace(r) is King) && board.shouldTake(r, m))
                        {
                            // temporarily move the attacker and attackee to see if it opens up a safe capture
                            savedTarget = board.getSpace(m);
                            // Only the target square is overwritten; r keeps its piece, so
                            // possibleMoves(m) sees a copy of the attacker standing on m.
                            board.setSpace(m, board.getSpace(r));

                            followUpMoves = board.possibleMoves(m);
                            if (followUpMoves != null)
                            {
                                foreach (RowCol m2 in followUpMoves)
                                {

                                    // A follow-up target counts only when worth more than the best
                                    // so far, and either worth more than the piece on m or
                                    // standing on an unattacked square. The chosen move is still r
                                    // to m, not the follow-up capture.
                                    if (board.getSpace(m2).Value > highestValue &&
                                        (board.getSpace(m2).Value > board.getSpace(m).Value ||
                                        !board.isSquareAttacked(m2, isWhite))
                                        )
                                    {
                                        // is a safe take after this move
                                        highestValue = board.getSpace(m2).Value;
                                        // Marks the best choice as a two-step plan, so the escape
                                        // pass below resets highestValue to 0. It then lets any
                                        // threatened piece worth more than 0 override that plan.
                                        safetyNeutral = false;
                                        bestTake = m;
                                        bestRC = r;
                                    }
                                }
                            }
                            // Move the board pieces back to their original spots
                            board.setSpace(m, savedTarget);
                        }
                    }
                }

                // Escape pass. A threatened piece worth more than the current best may move to an
                // unattacked square that holds a value not below highestValue. From then on
                // highestValue holds the escaping piece's value, not the target's.
                if (rowColsUnsafe.Count > 0)
                {
                    // if there is no safe take, then determine if its safe to move a piece
                    if (!safetyNeutral)
                        highestValue = 0;

                    foreach (RowCol r in rowColsUnsafe)
                    {
                        if (board.getSpace(r).Value > highestValue)
                        {
                            possibleMoves = board.possibleMoves(r);
                            foreach (RowCol m in possibleMoves)
                            {
                                if (!board.isSquareAttacked(m, isWhite) &&
                                     !(board.getSpace(m).Value < highestValue)
                                    )
                                {
                                    // if the moving piece is worth more than the current highestValue and not attacked
                                    highestValue = board.getSpace(r).Value;
                                    bestTake = m;
                                    bestRC = r;
                                }
                            }
                        }
                    }
                }

                // Neither a capture nor an escape was chosen, so the move is random.
                if (bestRC == null)
                    LevelOneMove();
                else
                {
                    board.selectPiece(bestRC);
                    board.movePiece(bestTake);
                }
            }
        }
    }
}
