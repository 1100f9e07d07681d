namespace CyleRa.Compete.Services.Debugging
{
    /// <summary>
    /// A developer console: the text it has gathered so far.
    /// </summary>
    public class DebugConsole
    {
        public string Log { get; protected set; } = string.Empty;
    }
}
