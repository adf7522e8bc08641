using System.Drawing;

namespace Chess
{
    /// <summary>
    /// Base for every occupied square. It adds colour, selection state and a picture to the value
    /// and type that Space holds, so a board square can be tested for a piece by its Type.
    /// </summary>
    public abstract class Piece : Space
    {

        /// <summary>
        /// Whether or not the piece is currently selected
        /// </summary>
        public bool IsSelected { get; set; }
        /// <summary>
        /// Whether or not the piece is white 
        /// </summary>
        public bool IsWhite { get; }
        /// <summary>
        /// The visual representation of the piece
        /// </summary>
        public Bitmap Icon { get; set; }

        /// <summary>
        /// Default constructor for a piece
        /// </summary>
        /// <param name="isWhite">Whether or not the piece is white</param>
        /// <param name="value">The player assigned value of the piece</param>
        /// <param name="type">The TypeOfSpace assocuated with this piece</param>
        /// <param name="image">The Image represnting this piece</param>
        public Piece(bool isWhite, int value, TypeOfSpace type, Bitmap image) : base(value, type)
        {
            // A new piece always starts unselected.
            IsSelected = false;
            IsWhite = isWhite;
            Icon = image;
        }
    }
}
