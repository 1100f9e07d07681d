namespace CyleRa.Compete.DeepLinking.Util
{
    /// <summary>
    /// The links the app opens: the schemes and hosts its launcher's intent filters declare.
    /// </summary>
    public static class Constants
    {
        public static readonly string[] Schemes = { "https", "compete" };

        public static readonly string[] Authorities = { "compete.example" };
    }
}
