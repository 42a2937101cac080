/*
 * Declares a callback that delivers a line as a string.
 */
namespace Main {
    interface IF_ZENDADORTermLine {
        void NewLine(string line);
    }
}
