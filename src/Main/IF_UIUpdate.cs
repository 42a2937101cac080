/*
 * Declares ui_Update, a parameterless callback for implementers.
 */
namespace Main {
    interface IF_UIUpdate {
        void ui_Update();
    }
}
