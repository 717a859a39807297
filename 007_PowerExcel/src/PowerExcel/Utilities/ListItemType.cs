namespace PowerExcel.Utilities
{
    /// <summary>
    /// Image indices of the member dialogs' image lists for what is not a member.
    /// </summary>
    public enum ListItemType
    {
        /// <summary>
        /// Shares the image lists whose indices member types take from their numeric value, so
        /// these must not equal any member type value.
        /// </summary>
        Subset = 8,
        CustomSubset = 9
    }
}
