// Stand-in for FastReport's FastReport.Utils settings (README, stubs/FastReport): the window style
// the wholesale front desk sets before each bill. The plain preview has one look, so it is kept only.
namespace FastReport.Utils
{
    public enum UIStyle
    {
        Office2010Silver
    }

    public static class Config
    {
        public static UIStyle UIStyle { get; set; }
    }
}
