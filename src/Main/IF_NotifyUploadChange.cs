/*
 * Lets an implementer receive TransferInfo values through NotifyUploadUpdate.
 */
namespace Main
{
    interface IF_NotifyUploadChange
    {
        void NotifyUploadUpdate(TransferInfo transferInfo);
    }
}
