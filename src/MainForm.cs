using System;
using System.Drawing;
using System.Windows.Forms;

namespace Chess
{
    /// <summary>
    /// The game window: draws one Board, hands each click on a square to it, lets the computer
    /// play a side and shows the turn, the scores, check and the result.
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// The width and height of one square on the board picture, in pixels
        /// </summary>
        const int SquareSize = 60;

        internal Board board = new Board();
        readonly Pen highlightPen = new Pen(Color.Gold, 4);
        readonly Pen selectedPen = new Pen(Color.Red, 4);

        public MainForm()
        {
            InitializeComponent();
            showState();
        }

        /// <summary>
        /// Moves the selected piece when the square is highlighted, and otherwise selects the
        /// square, which clears an earlier selection. Once the game is over nothing moves.
        /// </summary>
        void clickSquare(RowCol square)
        {
            if (board.gameOver())
                return;
            if (board.lastSelected != null && board.getSpace(square).IsHighlighted)
                board.movePiece(square);
            else
                board.selectPiece(square);
            showState();
        }

        /// <summary>
        /// Shows what the rules have computed and draws the board again.
        /// </summary>
        void showState()
        {
            turnLabel.Text = board.getTurn() + " to move";
            whiteScoreLabel.Text = "White score: " + board.whiteScore;
            blackScoreLabel.Text = "Black score: " + board.blackScore;
            if (board.whiteCheck)
                checkLabel.Text = "White is in check";
            else if (board.blackCheck)
                checkLabel.Text = "Black is in check";
            else
                checkLabel.Text = "";

            if (board.whiteHasWon)
                resultLabel.Text = "Checkmate: White wins";
            else if (board.blackHasWon)
                resultLabel.Text = "Checkmate: Black wins";
            else if (board.threefold)
                resultLabel.Text = "Draw by threefold repetition";
            else if (board.draw)
                resultLabel.Text = "Draw: only the kings are left";
            else if (board.stalemate)
                resultLabel.Text = "Stalemate";
            else
                resultLabel.Text = "";
            boardBox.Invalidate();
        }

        private void boardBox_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.X < 8 * SquareSize && e.Y < 8 * SquareSize)
                clickSquare(new RowCol(e.Y / SquareSize, e.X / SquareSize));
        }

        private void boardBox_Paint(object sender, PaintEventArgs e)
        {
            for (int row = 0; row < 8; row++)
            {
                for (int col = 0; col < 8; col++)
                {
                    Rectangle square = new Rectangle(col * SquareSize, row * SquareSize, SquareSize, SquareSize);
                    Space space = board.getSpace(new RowCol(row, col));
                    Piece piece = space as Piece;

                    if (piece != null)
                        e.Graphics.DrawImage(piece.Icon, square.X + (SquareSize - piece.Icon.Width) / 2,
                            square.Y + (SquareSize - piece.Icon.Height) / 2, piece.Icon.Width, piece.Icon.Height);
                    square.Inflate(-3, -3);
                    if (space.IsHighlighted)
                        e.Graphics.DrawRectangle(highlightPen, square);
                    if (piece != null && piece.IsSelected)
                        e.Graphics.DrawRectangle(selectedPen, square);
                }
            }
        }

        /// <summary>
        /// Lets the computer player of the side to move make its move, if it is switched on.
        /// </summary>
        private void aiTimer_Tick(object sender, EventArgs e)
        {
            AIController ai = board.isWhitesTurn ? board.whiteAI : board.blackAI;
            if (board.gameOver() || !ai.IsOn)
                return;
            ai.move();
            showState();
        }

        private void whiteAIBox_CheckedChanged(object sender, EventArgs e)
        {
            board.whiteAI.IsOn = whiteAIBox.Checked;
        }

        private void blackAIBox_CheckedChanged(object sender, EventArgs e)
        {
            board.blackAI.IsOn = blackAIBox.Checked;
        }

        private void whiteLevelBox_ValueChanged(object sender, EventArgs e)
        {
            board.whiteAI.Level = (int)whiteLevelBox.Value;
        }

        private void blackLevelBox_ValueChanged(object sender, EventArgs e)
        {
            board.blackAI.Level = (int)blackLevelBox.Value;
        }
    }
}
