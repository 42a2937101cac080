/*
 * Declares a callback that delivers one character per call.
 */
namespace Main {
    interface IF_ZENDADORTermFeed {
        void NewChar(char ch);
    }
}
