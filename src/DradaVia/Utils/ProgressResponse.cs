/*
 * Pairs a progress amount with a flag that marks the work finished.
 */
namespace DradaVia.Utils {

    public struct ProgressResponse {
        public float progress;
        public bool isDone;
    }
}
