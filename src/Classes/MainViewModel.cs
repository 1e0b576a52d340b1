namespace MyMCBBS.Classes
{
    /// <summary>
    /// The main window's DataContext; nothing binds to it yet.
    /// </summary>
    public class MainViewModel
    {
    }
}
