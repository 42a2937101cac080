/*
 * Declares a callback that hands its implementer a TransferInfo.
 */
namespace Main {
  interface IF_NotifyDownloadChange {
    void NotifyDownloadUpdate(TransferInfo transferInfo);
  }
}
