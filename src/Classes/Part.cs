namespace MyMCBBS.Classes
{
    /// <summary>
    /// The sections of the window: the four bounty boards, then the four custom boards.
    /// </summary>
    public enum Part
    {
        Vanilla,
        Mod,
        Online,
        Periphery,
        Custom1,
        Custom2,
        Custom3,
        Custom4
    }
}
