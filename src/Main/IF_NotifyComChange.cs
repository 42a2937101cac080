/*
 * Declares NotifyComUpdate, a parameterless callback for implementers.
 */
namespace Main {
    interface IF_NotifyComChange {
        void NotifyComUpdate();
    }
}
