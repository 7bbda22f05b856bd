namespace Quavitix.InSite.Lib {
    /// <summary>
    /// The program's options, handed to PageChecker.
    /// </summary>
    public class InSiteOptions {
    }
}
