/*
 * Sharing contract for LINE and Twitter: in-app availability checks, a Twitter-only web share, and
 * app shares that take extra gameObject and method-name strings.
 */
namespace Cylefen.Social {
    public interface ISocial {
        bool CanShareLineOnApp();
        bool CanShareTwitterOnApp();
        void ShareTwitterOnWeb(string message);
        void ShareTwitterOnApp(string message, string gameObject, string successMethod, string errorMethod);
        void ShareLineOnApp(string message, string gameObject, string successMethod, string errorMethod);
    }
}
