namespace MyMCBBS.Classes
{
    /// <summary>
    /// A board the user names, and the custom section its posts go to.
    /// </summary>
    public class CustomBoard
    {
        public string BoardName { get; set; }
        public Part Part { get; set; }
    }
}
