namespace Chess
{
    /// <summary>
    /// A board coordinate. equals compares by Row and Col, and other must not be null.
    /// </summary>
    public class RowCol
    {
        /// <summary>
        /// The row that this space exists
        /// </summary>
        public int Row { get; }
        /// <summary>
        /// The column that this space exists
        /// </summary>
        public int Col { get; }

        public RowCol(int row, int col)
        {
            Row = row;
            Col = col;
        }

        public bool equals(RowCol other)
        {
            // The default == still compares references, so two RowCol objects for the same square
            // are unequal under it.
            return Row == other.Row && Col == other.Col;
        }
    }
}
