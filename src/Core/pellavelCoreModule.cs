using DevExpress.ExpressApp;
namespace pellavel.Module
{
    /// <summary>
    /// The core module, which every business module requires.
    /// </summary>
    public sealed class pellavelCoreModule : ModuleBase
    {
    }
}
