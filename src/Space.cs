namespace Chess
{
    /// <summary>
    /// Common base for every board square. Value and Type are fixed at construction, so changing
    /// what a square holds means replacing the object.
    /// </summary>
    public abstract class Space
    {
        /// <summary>
        /// Whether or not the space is highlighted to indicate it is a move option
        /// </summary>
        public bool IsHighlighted { get; set; }
        /// <summary>
        /// The player assigned value of the space
        /// </summary>
        public int Value { get; }
        /// <summary>
        /// The Type of the space
        /// </summary>
        public TypeOfSpace Type { get; }

        /// <summary>
        /// Default constructor for the space class
        /// </summary>
        /// <param name="value">The player assigned value of the space (only used for non-empty spaces)</param>
        /// <param name="type">The TypeOfSpace attributed to this space</param>
        public Space(int value, TypeOfSpace type)
        {
            // A new square always starts unhighlighted. Whatever code shows move options must
            // clear this flag again afterwards.
            IsHighlighted = false;
            Value = value;
            Type = type;
        }
    }
}
