/*
 * Exposes the build's version string as a compile-time constant.
 */
namespace DradaVia.Utils {

    public static class EmbededVersion {
        public const string Version = "0.0.1.0";
    }
}
