namespace Core.MVVM
{
    /// <summary>
    /// CollectionEvent types
    /// </summary>
    public enum CollectionEventType
    {
        /// <summary>
        /// Only additions and removals are distinguished. A replacement has to be raised as a
        /// Remove followed by an Add.
        /// </summary>
        Add,
        Remove
    }   
}
