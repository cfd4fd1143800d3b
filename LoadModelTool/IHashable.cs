namespace LoadModelTool
{
    /// <summary>
    /// Interface that allows an object to create a hash representation bye creating a string
    /// </summary>
    public interface IHashable
    {
        /// <summary>
        /// Create a representation of the state of the object that supports a has calculation
        /// </summary>
        /// <returns>the string representation</returns>
        string getHashString();
    }
}
