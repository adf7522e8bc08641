using Chess.Properties;

namespace Chess
{
    /// <summary>
    /// The TypeOfSpaces
    /// </summary>
    public enum TypeOfSpace
    {
        /// <summary>
        /// Empty must stay first, so the default value of this enum means a square with no piece.
        /// </summary>
        Empty,
        Pawn,
        Bishop,
        Knight,
        Rook,
        Queen,
        King
    }

    /// <summary>
    /// Represents an empty space on the board
    /// </summary>
    public class EmptySpace : Space
    {
        /// <summary>
        /// An empty square always has value 0, so summing the values of a set of squares counts
        /// only pieces.
        /// </summary>
        public EmptySpace() : base(0, TypeOfSpace.Empty) { }
    }

    /// <summary>
    /// Represents a pawn
    /// </summary>
    public class Pawn : Piece
    {
        /// <summary>
        /// Whether or not the pawn can be capture via the enpassant
        /// </summary>
        public bool IsEnPassantAble { get; set; }

        /// <summary>
        /// default constructor for a pawn
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        public Pawn(bool isWhite) : base(isWhite, 1, TypeOfSpace.Pawn, isWhite ? Resources.WhitePawn : Resources.BlackPawn)
        {
            // A new pawn cannot be taken en passant. Whatever code moves pieces must set this flag
            // and later clear it, because the pawn never changes it itself.
            IsEnPassantAble = false;
        }
    }

    /// <summary>
    /// Represents a Bishop
    /// </summary>
    public class Bishop : Piece
    {
        /// <summary>
        /// default constructor for a bishop
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        public Bishop(bool isWhite) : base(isWhite, 3, TypeOfSpace.Bishop, isWhite ? Resources.WhiteBishop : Resources.BlackBishop) { }
    }

    /// <summary>
    /// Represents a Knight
    /// </summary>
    public class Knight : Piece
    {
        /// <summary>
        /// default constructor for a knight
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        public Knight(bool isWhite) : base(isWhite, 3, TypeOfSpace.Knight, isWhite ? Resources.WhiteKnight : Resources.BlackKnight) { }
    }

    /// <summary>
    /// Represents a Rook
    /// </summary>
    public class Rook : Piece
    {
        /// <summary>
        /// Whether or not the rook has been moved this game
        /// </summary>
        public bool HasMoved { get; private set; }

        /// <summary>
        /// default constructor for a rook
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        public Rook(bool isWhite) : base(isWhite, 5, TypeOfSpace.Rook, isWhite ? Resources.WhiteRook : Resources.BlackRook)
        {
            // Castling stays possible only while this is false.
            HasMoved = false;
        }

        /// <summary>
        /// records the move of the rook so castling can happen or not happen
        /// </summary>
        public void Move()
        {
            // There is no way to reset this flag. Once a rook has moved, it can never castle again
            // in this game.
            HasMoved = true;
        }
    }

    /// <summary>
    /// Represents a Queen
    /// </summary>
    public class Queen : Piece
    {
        /// <summary>
        /// default constructor for a queen
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        public Queen(bool isWhite) : base(isWhite, 9, TypeOfSpace.Queen, isWhite ? Resources.WhiteQueen : Resources.BlackQueen) { }
    }

    /// <summary>
    /// Represents a King
    /// </summary>
    public class King : Piece
    {
        /// <summary>
        /// Whether or not the king has been moved
        /// </summary>
        public bool HasMoved { get; private set; }

        /// <summary>
        /// default constructor for a king
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        public King(bool isWhite) : base(isWhite, 10, TypeOfSpace.King, isWhite ? Resources.WhiteKing : Resources.BlackKing)
        {
            HasMoved = false;
        }

        /// <summary>
        /// records the move of the king so that castling can happen or not happen
        /// </summary>
        public void Move()
        {
            // There is no way to reset this flag. Once the king has moved, castling is never
            // possible again for that side.
            HasMoved = true;
        }
    }
}
